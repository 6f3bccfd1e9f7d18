/*
 * Prints this computer's hardware ID so the user can request a license. After a Windows-only
 * check, it asks HardwareIdProvider for the hash and passes Console.WriteLine, so each step of the
 * lookup is logged. It then shows the value in green and tries to copy it to the clipboard. A
 * result that is empty or contains "ERROR" counts as failure, which matches the WMI_ERROR and
 * GENERAL_ERROR markers the provider returns. Both exit paths wait for a key, so the console
 * window stays open.
 */
using System;
using System.Runtime.InteropServices;
using LiveCUT.HwidTool.Utils; // Для HardwareIdProvider
using TextCopy; // Для копирования в буфер

namespace LiveCUT.HwidTool
{
    class Program
    {
        [STAThread] // Требуется для буфера обмена в Windows
        static void Main(string[] args)
        {
            Console.WriteLine("LiveCUT Hardware ID Tool");
            Console.WriteLine("-------------------------");

            // The provider reads hardware data through WMI (System.Management), which is
            // Windows-only, so other platforms stop here before any query runs.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("Ошибка: Эта утилита может быть запущена только на Windows.");
                Console.ResetColor();
                Console.WriteLine("\nНажмите любую клавишу для выхода...");
                Console.ReadKey();
                return;
            }

            Console.WriteLine("Получение идентификатора вашего компьютера (HWID)...");
            string hwid = HardwareIdProvider.GetHardwareId(Console.WriteLine); // Выводим лог в консоль

            // A real hash is 64 lowercase hex characters and can never contain "ERROR", so this
            // substring test cleanly separates success from the uppercase error markers.
            if (!string.IsNullOrEmpty(hwid) && !hwid.Contains("ERROR"))
            {
                 Console.WriteLine("\n-------------------------");
                 Console.ForegroundColor = ConsoleColor.Green;
                 Console.WriteLine("ВАШ УНИКАЛЬНЫЙ ID КОМПЬЮТЕРА (HWID):");
                 Console.WriteLine(hwid);
                 Console.ResetColor();
                 Console.WriteLine("-------------------------");

                 // A clipboard failure is only reported, so the ID and the instructions below are
                 // still printed.
                 try
                 {
                    ClipboardService.SetText(hwid);
                    Console.WriteLine("\n(Этот ID был скопирован в буфер обмена)");
                 }
                 catch (Exception ex)
                 {
                      Console.WriteLine($"\n(Не удалось скопировать ID в буфер обмена: {ex.Message})");
                 }

                 Console.WriteLine("\nПожалуйста, скопируйте этот ID и отправьте его разработчику");
                 Console.WriteLine("для генерации файла лицензии для вашего компьютера.");
            }
            else
            {
                Console.ForegroundColor = ConsoleColor.Red;
                 Console.WriteLine("\nОшибка: Не удалось получить идентификатор компьютера.");
                 // On this branch hwid holds the error marker or is empty, and that value is shown
                 // as the status.
                 Console.WriteLine("   Код ошибки/статус: " + hwid);
                 Console.WriteLine("   Попробуйте запустить эту утилиту от имени администратора.");
                 Console.ResetColor();
            }

            Console.WriteLine("\nНажмите любую клавишу для выхода...");
            Console.ReadKey();
        }
    }
}
