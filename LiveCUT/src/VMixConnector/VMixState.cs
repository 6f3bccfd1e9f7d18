using System;
using System.Collections.Generic;
using System.Linq;

namespace LiveCUT.VMixConnector;

/// <summary>
/// One input as read from the XML API. The -100.0 meter defaults are the silence value that the
/// parser and GetAudioLevels also fall back to.
/// </summary>
public class VMixInput
{
    /// <summary>
    /// Номер входа (1, 2, 3, ...).
    /// </summary>
    public int Number { get; set; }

    /// <summary>
    /// GUID входа (например, "a1b2c3d4-e5f6-7890-1234-567890abcdef").
    /// </summary>
    public string Key { get; set; }

    /// <summary>
    /// Тип входа (например, "Video", "Audio", "Colour").
    /// </summary>
    public string Type { get; set; }

    /// <summary>
    /// Название входа, заданное пользователем.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Состояние входа (например, "Running", "Paused", "Completed").
    /// </summary>
    public string State { get; set; }

    /// <summary>
    /// Заглушен ли звук на этом входе.
    /// </summary>
    public bool Muted { get; set; }

    /// <summary>
    /// Уровень аудио для левого канала (F1) в dB.
    /// </summary>
    public double MeterF1 { get; set; } = -100.0; // Инициализация как при тишине

    /// <summary>
    /// Уровень аудио для правого канала (F2) в dB.
    /// </summary>
    public double MeterF2 { get; set; } = -100.0; // Инициализация как при тишине

    /// <summary>
    /// Уровень громкости входа.
    /// </summary>
    public double Volume { get; set; } = 100.0; // Инициализация стандартной громкостью

    // Конструктор по умолчанию
    public VMixInput() { }

    // Переопределим ToString для удобной отладки
    public override string ToString()
    {
        // A null Title or Type still prints, for example "3: Unnamed (Unknown)".
        return $"{Number}: {Title ?? "Unnamed"} ({Type ?? "Unknown"})";
    }
}

/// <summary>
/// A snapshot of one XML poll. Inputs is a public, settable list, so the number lookup below checks
/// itself against it on every call.
/// </summary>
public class VMixState
{
    /// <summary>
    /// Версия программы vMix.
    /// </summary>
    public string Version { get; set; } = "N/A";

    /// <summary>
    /// Номер входа, который активен (в эфире).
    /// </summary>
    public int ActiveInputNumber { get; set; }

    /// <summary>
    /// Номер входа, который в превью.
    /// </summary>
    public int PreviewInputNumber { get; set; }

    /// <summary>
    /// Список всех входов в vMix.
    /// </summary>
    public List<VMixInput> Inputs { get; set; } = new List<VMixInput>();

    private Dictionary<int, VMixInput> _inputsByNumber;

    /// <summary>
    /// Получает вход по его номеру.
    /// </summary>
    /// <param name="number">Номер входа.</param>
    /// <returns>Объект VMixInput или null, если вход не найден.</returns>
    public VMixInput GetInputByNumber(int number)
    {
        // The lookup is rebuilt only when it is missing or its count differs from Inputs.Count.
        // After a duplicate-number failure, the empty map never matches a non-empty list, so every
        // call retries the build.
        if (_inputsByNumber == null || _inputsByNumber.Count != Inputs.Count)
        {
            // Создаем кэш, если его нет или список входов изменился
            try
            {
                // ToDictionary throws ArgumentException when two inputs share a Number. The parser
                // does not filter duplicate numbers.
                _inputsByNumber = Inputs.ToDictionary(inp => inp.Number);
            }
            catch (ArgumentException e)
            {
                // Обработка дубликатов ключей, если такие вдруг появятся
                Console.WriteLine("Ошибка создания словаря входов: " + e.Message);
                _inputsByNumber = new Dictionary<int, VMixInput>(); // Безопасное значение по умолчанию
            }
        }

        if (_inputsByNumber == null)
        {
            return null;
        }

        // On a miss, TryGetValue leaves input as null, which is the documented "not found" result.
        _inputsByNumber.TryGetValue(number, out var input);
        return input;
    }

    /// <summary>
    /// Получает текущие уровни аудио для указанного входа.
    /// </summary>
    /// <param name="inputNumber">Номер входа.</param>
    /// <returns>Кортеж с двумя значениями: уровень левого канала (F1) и правого канала (F2) в dB.</returns>
    public (double leftChannel, double rightChannel) GetAudioLevels(int inputNumber)
    {
        // This does a linear search of Inputs and does not use the number lookup. A missing input
        // or a null list gives the silence pair.
        var input = Inputs?.FirstOrDefault(i => i.Number == inputNumber);
        if (input != null)
        {
            return (input.MeterF1, input.MeterF2);
        }

        return (-100.0, -100.0);
    }
}
