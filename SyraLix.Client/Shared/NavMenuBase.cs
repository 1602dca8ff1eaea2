/*
 * Reads the CashFlow feature flag once during initialization; later flag changes show only after
 * the component is created again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.FeatureManagement;

namespace SyraLix.Client.Shared;

public class NavMenuBase : ComponentBase
{
    [Inject]
    protected IFeatureManager FeatureManager { get; set; } = default!;

    protected bool FeatureCashFlowEnabled { get; set; }

    protected override async Task OnInitializedAsync()
    {
        FeatureCashFlowEnabled = await FeatureManager.IsEnabledAsync(nameof(FeatureFlags.CashFlow));
    }
}
