using Microsoft.AspNetCore.DataProtection;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace SyraLix.Infrastructure.Persistence.Converters;

public class ProjectExternalTaskTrackerApiPasswordProtectionConverter : ValueConverter<string, string>
{
    /// <summary>
    /// The host sets the application's provider, whose keys are kept in the database.
    /// </summary>
    public static IDataProtectionProvider Provider { get; set; } = DataProtectionProvider.Create("SyraLix");

    public ProjectExternalTaskTrackerApiPasswordProtectionConverter() : base(v =>
            Provider.CreateProtector("ProjectExternalTaskTrackerApiPassword").Protect(v),
        v => Provider.CreateProtector("ProjectExternalTaskTrackerApiPassword").Unprotect(v))
    {
    }
}
