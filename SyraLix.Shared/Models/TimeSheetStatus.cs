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
        Approved,

        /// <summary>
        /// черновик: созданный, еще не утвержденный
        /// </summary>
        [Description("Создан")]
        Draft = Created,

        /// <summary>
        /// на утверждении
        /// </summary>
        [Description("На утверждении")]
        OnApproval = 2,

        /// <summary>
        /// новый (так его называет изменение таймшита)
        /// </summary>
        [Description("Создан")]
        New = Created
    }
}
