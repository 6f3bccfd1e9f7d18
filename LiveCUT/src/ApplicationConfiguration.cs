using System.Windows.Forms;

namespace LiveCUT
{
    // Это класс, который отвечает за базовую инициализацию WinForms-приложения
    internal static class ApplicationConfiguration
    {
        /// <summary>
        /// Call before creating any window; these settings cannot change once a form exists.
        /// </summary>
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
