/*
 * Defines the policy names and the roles that satisfy each policy, then registers them on
 * AuthorizationOptions. Role groups are shared arrays, so one map drives both the names used in
 * Authorize attributes and the RequireRole rules. RequireRole passes when the user holds any one
 * of the listed roles.
 */
using Microsoft.AspNetCore.Authorization;

namespace SyraLix.Shared.Constants;

/// <summary>
/// Политики доступа и роли, которые их дают: одно место для сервера и клиента.
/// </summary>
public static class SystemPermissionConstants
{
    /// <summary>
    /// Each policy name equals its constant's identifier; for example, CanViewProjects is the
    /// string "CanViewProjects".
    /// </summary>
    public const string CanViewProjects = nameof(CanViewProjects);
    public const string CanManageProjects = nameof(CanManageProjects);
    public const string CanManageSubProjects = nameof(CanManageSubProjects);
    public const string CanViewActivities = nameof(CanViewActivities);
    public const string CanManageActivities = nameof(CanManageActivities);
    public const string CanApproveTimeSheets = nameof(CanApproveTimeSheets);
    public const string CanViewUsers = nameof(CanViewUsers);
    public const string CanManageUsers = nameof(CanManageUsers);
    public const string CanViewCashFlow = nameof(CanViewCashFlow);
    public const string CanManageBusinessCalendar = nameof(CanManageBusinessCalendar);

    private static readonly string[] ProjectManagers = [UserConstants.RoleNameAdmin, UserConstants.RoleNameTimeSheetAdmin];
    /// <summary>
    /// The spread makes approvers a superset of project managers: the admin, timesheet admin and
    /// timesheet approver roles.
    /// </summary>
    private static readonly string[] Approvers = [.. ProjectManagers, UserConstants.RoleNameTimeSheetApprover];
    private static readonly string[] UserManagers = [UserConstants.RoleNameAdmin, UserConstants.RoleNameHr];

    public static readonly IReadOnlyDictionary<string, string[]> PolicyRoles = new Dictionary<string, string[]>
    {
        [CanViewProjects] = Approvers,
        [CanManageProjects] = ProjectManagers,
        [CanManageSubProjects] = Approvers,
        [CanViewActivities] = Approvers,
        [CanManageActivities] = Approvers,
        [CanApproveTimeSheets] = Approvers,
        [CanViewUsers] = UserManagers,
        [CanManageUsers] = UserManagers,
        [CanViewCashFlow] = [UserConstants.RoleNameAdmin, UserConstants.RoleNameFinanceManager],
        [CanManageBusinessCalendar] = UserManagers,
    };

    public static AuthorizationOptions AddSyraLixPolicies(this AuthorizationOptions options)
    {
        // One policy is registered per map entry. A name constant without a map entry is left
        // unregistered.
        foreach (var (policy, roles) in PolicyRoles)
        {
            options.AddPolicy(policy, p => p.RequireRole(roles));
        }

        return options;
    }
}
