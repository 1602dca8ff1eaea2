/*
 * Defines the role name strings and a read-only list of all six roles.
 */
using System.Collections.ObjectModel;

namespace SyraLix.Shared;

public static class UserConstants
{
    public const string RoleNameTimeSheetUser = "TimeSheetUser";
    public const string RoleNameTimeSheetApprover = "TimeSheetApprover";
    public const string RoleNameTimeSheetAdmin = "TimeSheetAdmin";
    public const string RoleNameAdmin = "Admin";
    public const string RoleNameFinanceManager = "FinanceManager";
    public const string RoleNameHr = "HR";

    /// <summary>
    /// AsReadOnly wraps the list, so callers read the roles in declaration order but can't add or
    /// remove entries.
    /// </summary>
    public static readonly ReadOnlyCollection<string> DefaultRoles = new List<string>()
    {
        RoleNameTimeSheetUser,
        RoleNameTimeSheetApprover,
        RoleNameTimeSheetAdmin,
        RoleNameAdmin,
        RoleNameFinanceManager,
        RoleNameHr
    }.AsReadOnly();
}
