using System.ComponentModel;

namespace SyraLix.Shared.Models
{
    /// <summary>
    /// Статус таймшита :)
    /// </summary>
    public enum TimeSheetStatus
    {
        /// <summary>
        /// создан
        /// </summary>
        [Description("Создан")]
        Created,

        /// <summary>
        /// подтвержден
        /// </summary>
        [Description("Утвержден")]
        Approved
    }
}
