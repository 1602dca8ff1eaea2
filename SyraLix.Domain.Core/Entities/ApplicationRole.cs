/*
 * Identity role extended with a navigation to the join rows that link it to users.
 */
using Microsoft.AspNetCore.Identity;

namespace SyraLix.Domain.Core.Entities;

public class ApplicationRole : IdentityRole
{
    public ICollection<ApplicationUserRole> UserRoles { get; set; } = new List<ApplicationUserRole>();
}
