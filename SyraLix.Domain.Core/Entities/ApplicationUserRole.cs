/*
 * Join row between a user and a role, adding navigations to both sides on top of the string key
 * pair.
 */
using Microsoft.AspNetCore.Identity;

namespace SyraLix.Domain.Core.Entities;

public class ApplicationUserRole : IdentityUserRole<string>
{
    public ApplicationUser User { get; set; } = null!;

    public ApplicationRole Role { get; set; } = null!;
}
