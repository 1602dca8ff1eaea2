/*
 * Encrypts the tracker password with ASP.NET Core Data Protection when EF writes it and decrypts
 * it when EF reads it.
 */
using Microsoft.AspNetCore.DataProtection;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace SyraLix.Infrastructure.Persistence.Converters;

public class ProjectExternalTaskTrackerApiPasswordProtectionConverter : ValueConverter<string, string>
{
    /// <summary>
    /// Хост задает провайдер приложения, ключи которого хранятся в базе данных.
    /// </summary>
    public static IDataProtectionProvider Provider { get; set; } = DataProtectionProvider.Create("SyraLix");

    /// <summary>
    /// Both lambdas read the static Provider at call time, so a provider the host sets later is
    /// used from then on; Unprotect only succeeds with the same purpose string and key ring, so
    /// text protected under another purpose or another key ring throws.
    /// </summary>
    public ProjectExternalTaskTrackerApiPasswordProtectionConverter() : base(v =>
            Provider.CreateProtector("ProjectExternalTaskTrackerApiPassword").Protect(v),
        v => Provider.CreateProtector("ProjectExternalTaskTrackerApiPassword").Unprotect(v))
    {
    }
}
