using Microsoft.AspNetCore.DataProtection;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace SyraLix.Infrastructure.Persistence.Converters;

public class ProjectExternalTaskTrackerApiPasswordProtectionConverter : ValueConverter<string, string>
{
    public ProjectExternalTaskTrackerApiPasswordProtectionConverter() : base(v =>
            DataProtectionProvider.Create("SyraLix").CreateProtector("ProjectExternalTaskTrackerApiPassword").Protect(v),
        v => DataProtectionProvider.Create("SyraLix").CreateProtector("ProjectExternalTaskTrackerApiPassword").Unprotect(v))
    {
    }
}
