/*
 * Declares four severity levels and a logging contract with one method per level plus a general
 * Log that takes the level; source and exception are optional.
 */
using System;
using Serilog;

namespace LiveCUT.Logger
{
    /// <summary>
    /// Уровни логгирования
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Интерфейс логгера
    /// </summary>
    public interface ILogger
    {
        void Debug(string message, string source = null);
        void Info(string message, string source = null);
        void Warning(string message, string source = null);
        void Error(string message, string source = null, Exception ex = null);
        void Log(LogLevel level, string message, string source = null, Exception ex = null);
    }
}
