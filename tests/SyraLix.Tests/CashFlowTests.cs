/*
 * Exercises the cash-flow API end to end through a signed-in HTTP client. Activities and payments
 * are created, edited, listed over OData and deleted, and a balance adjustment is checked against
 * the payments before it. The day calendar, the profit and loss statement with its breakdowns and
 * the Excel export are each checked against a small set of payments with hand-worked totals.
 * SetupAsync gives each test its own organization plus one income and one outcome activity, and
 * PayAsync posts payments into them, so the tests differ mainly in their dates and amounts.
 */
using System.Net;
using System.Net.Http.Json;
using ClosedXML.Excel;
using SyraLix.Application.CashFlowItems.Helpers;
using SyraLix.Shared.Models.CashFlowActivities;
using SyraLix.Shared.Models.CashFlowItems;
using SyraLix.Shared.Models.Organizations;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Tests;

/// <summary>
/// ДДС: статьи, платежи, корректировка остатка, календарь, выгрузка в Excel и БДР.
/// </summary>
[Collection(nameof(SyraLixHost))]
public class CashFlowTests(SyraLixHost host)
{
    /// <summary>
    /// Everything a test needs after setup: the admin client, the new organization's id and its
    /// income and outcome activities.
    /// </summary>
    private sealed record Setup(HttpClient Client, long OrganizationId, CashFlowActivityModel Income, CashFlowActivityModel Outcome);

    /// <summary>
    /// The name goes into the organization name and both activity names, keeping each test's
    /// records apart in the host that the whole collection shares.
    /// </summary>
    private async Task<Setup> SetupAsync(string name)
    {
        var client = await host.SignedInClientAsync();
        var organization = await client.Post<OrganizationModel>("Organizations/Create", new { name, description = "d" });
        var income = await client.Post<CashFlowActivityModel>("CashFlowActivities/Create", new { name = "Выручка " + name, isIncome = true });
        var outcome = await client.Post<CashFlowActivityModel>("CashFlowActivities/Create", new { name = "Расходы " + name, isIncome = false });
        return new Setup(client, organization.Id, income, outcome);
    }

    /// <summary>
    /// Posts one payment with priority 1. Status defaults to 1, and a test passes 3 to add a
    /// cancelled payment.
    /// </summary>
    private static Task<CashFlowItemModel> PayAsync(Setup s, CashFlowActivityModel activity, DateTime date, decimal amount, string name, int status = 1) =>
        s.Client.Post<CashFlowItemModel>("CashFlowItems/Create", new
        {
            name, amount, paymentDate = date, priority = 1, status, organizationId = s.OrganizationId, cashFlowActivityId = activity.Id
        });

    /// <summary>
    /// Covers the validation messages, the locked adjustment activity, an item update read back
    /// with its activity's name and sign, and the 403 for a user with no roles.
    /// </summary>
    [Fact]
    public async Task ArticlesAndItems_CreateUpdateDelete_AndTheAdjustmentArticlesAreLocked_AndItemsAreForCashFlowUsersOnly()
    {
        var s = await SetupAsync("Статьи");
        await s.Client.Post<CashFlowActivityModel>("CashFlowActivities/Update", new { id = s.Outcome.Id, name = "Аренда", isIncome = false });
        Assert.Equal("Название обязательно для заполнения.", await s.Client.PostAsJsonAsync("CashFlowActivities/Create", new { name = "" }).Refused());

        // Adjustment activities exist without this test creating them, so one is found by its
        // IsAdjustment flag.
        var adjustment = (await s.Client.OData<CashFlowActivityModel>("CashFlowActivitiesOdata?$filter=IsAdjustment eq true")).First();
        Assert.Equal("Нельзя удалять записи для корректировки.", await s.Client.DeleteAsync($"CashFlowActivities/Delete/{adjustment.Id}").Refused());

        Assert.Equal("Необходимо указать статью.", await s.Client.PostAsJsonAsync("CashFlowItems/Create",
            new { name = "x", amount = 1m, organizationId = s.OrganizationId, paymentDate = new DateTime(2026, 12, 1) }).Refused());
        var item = await PayAsync(s, s.Outcome, new DateTime(2026, 12, 1), 100m, "Аренда декабрь");
        await s.Client.Post<CashFlowItemModel>("CashFlowItems/Update", new
        {
            id = item.Id, name = "Аренда декабрь", amount = 150m, paymentDate = new DateTime(2026, 12, 2), priority = 1, status = 1,
            organizationId = s.OrganizationId, cashFlowActivityId = s.Outcome.Id
        });
        // The listing carries the activity's data, so the rename to "Аренда" made above shows up
        // as ActivityName next to the updated amount of 150.
        var listed = (await s.Client.OData<CashFlowItemModel>($"CashFlowItemsOdata?$filter=Id eq {item.Id}")).Single();
        Assert.Equal((150m, "Аренда", false), (listed.Amount, listed.ActivityName, listed.ActivityIsIncome));

        await s.Client.Post<UserModel>("Users/Create", new { userName = "nocashflow@example.org", password = "Plain123!", roles = Array.Empty<string>() });
        var withoutCashFlow = await host.SignedInClientAsync("nocashflow@example.org", "Plain123!");
        // Unlike the OData helper calls, this raw request writes the odata/ prefix itself and
        // reads only the status code, which is 403 for a user created with an empty role list.
        Assert.Equal(HttpStatusCode.Forbidden, (await withoutCashFlow.GetAsync($"odata/CashFlowItemsOdata?$filter=Id eq {item.Id}")).StatusCode);

        await s.Client.Delete($"CashFlowItems/Delete/{item.Id}");
        await s.Client.Delete($"CashFlowActivities/Delete/{s.Outcome.Id}");
        Assert.Empty(await s.Client.OData<CashFlowItemModel>($"CashFlowItemsOdata?$filter=Id eq {item.Id}"));
    }

    [Fact]
    public async Task AdjustmentAndCalendar_BalanceOfADayIsWhatWasSet_CancelledPaymentsLeftOut()
    {
        var s = await SetupAsync("Календарь");
        // One income of 500 on the 2nd, an outcome of 200 on the 3rd, and a 999 outcome on the 3rd
        // with status 3 that the totals must leave out.
        await PayAsync(s, s.Income, new DateTime(2026, 11, 2), 500m, "Оплата");
        await PayAsync(s, s.Outcome, new DateTime(2026, 11, 3), 200m, "Закупка");
        await PayAsync(s, s.Outcome, new DateTime(2026, 11, 3), 999m, "Отменено", status: 3);

        // Before 4 November the balance is 500 − 200 = 300, with the 999 payment left out, so
        // reaching 1000 takes an adjustment of 700, returned with status 2. Counting the cancelled
        // payment would have given 1699 instead.
        var adjustment = await s.Client.Post<CashFlowItemModel>("CashFlowItems/Adjust", new { adjustmentDate = new DateTime(2026, 11, 4), organizationId = s.OrganizationId, newBalance = 1000m });
        Assert.Equal((700m, 2), (adjustment.Amount, adjustment.Status));

        var days = await s.Client.Post<List<CashFlowItemSchedulerModel>>("CashFlowItems/GetItemsForScheduler", new
        {
            startDate = new DateTime(2026, 11, 2), endDate = new DateTime(2026, 11, 5), organizationIds = new[] { s.OrganizationId }
        });
        // Each scheduler row is one day, and the tuple keeps the day number, opening balance,
        // income, outcome and closing balance.
        var byDay = days.OrderBy(d => d.PaymentDate).Select(d => (d.PaymentDate.Day, d.DayBeginAmount, d.IncomeAmount, d.OutcomeAmount, d.Amount)).ToList();
        // Worked through: on the 2nd, 0 + 500 = 500; on the 3rd, 500 − 200 = 300, with the outcome
        // shown as negative; on the 4th the 700 adjustment counts as income, so 300 + 700 = 1000;
        // the 5th has no payments and carries 1000 over.
        Assert.Equal([(2, 0m, 500m, 0m, 500m), (3, 500m, 0m, -200m, 300m), (4, 300m, 700m, 0m, 1000m), (5, 1000m, 0m, 0m, 1000m)], byDay);
    }

    [Fact]
    public async Task ProfitAndLossStatement_BalancesIncomesOutcomesAndLines_WholeMonthsFromAnyStartDay_AndTheExcelExport()
    {
        var s = await SetupAsync("БДР");
        // The data is an income of 1000 in January, an income of 500 in March and an outcome of
        // 300 in January.
        await PayAsync(s, s.Income, new DateTime(2027, 1, 10), 1000m, "Оплата 1");
        await PayAsync(s, s.Income, new DateTime(2027, 3, 10), 500m, "Оплата 2");
        await PayAsync(s, s.Outcome, new DateTime(2027, 1, 20), 300m, "Зарплата");

        var totals = await s.Client.Post<CashFlowItemsGetProfitAndLossStatementDataResponse>("CashFlowItems/GetProfitAndLossStatement",
            new { startYear = 2027, startMonth = 1, organizationIds = new[] { s.OrganizationId } });
        // A statement starting in January 2027 has twelve monthly balances, each cumulative:
        // January is 1000 − 300 = 700, February stays at 700, and March is 700 + 500 = 1200.
        Assert.Equal(12, totals.Balances.Count);
        Assert.Equal([700m, 700m, 1200m], totals.Balances.Take(3).Select(b => b.Amount));
        // Calls the helper directly against the database with a range that starts on 15 January.
        // The payment of 10 January, before the start day, still counts, giving the same 700, 700
        // and 1200, so months are taken whole.
        var fromMidMonth = await host.Db(db => CashFlowItemCumulativeTotalHelper.GetCumulativeMonthlyTotalQuery(new CashFlowItemSchedulerRequest
        {
            StartDate = new DateTime(2027, 1, 15), EndDate = new DateTime(2027, 3, 12), OrganizationIds = [s.OrganizationId]
        }, db, CancellationToken.None));
        Assert.Equal([(1, 700m), (2, 700m), (3, 1200m)], fromMidMonth.OrderBy(b => b.Month).Select(b => (b.Month, b.Amount)));
        Assert.Equal(1500m, totals.Data.Where(d => d.IsIncome).Sum(d => d.Amount));
        Assert.Equal(300m, totals.Data.Where(d => !d.IsIncome).Sum(d => d.Amount));

        // With top = 1 one line comes back, "Оплата 1", while Count reports both income items, so
        // the count is taken before paging.
        var incomeByItem = await s.Client.Post<CashFlowItemsGetProfitAndLossStatementLinesDataResponse>("CashFlowItems/GetProfitAndLossStatementItems",
            new { startYear = 2027, startMonth = 1, organizationIds = new[] { s.OrganizationId }, isIncome = true, skip = 0, top = 1 });
        Assert.Equal((2, "Оплата 1"), (incomeByItem.Count, incomeByItem.Data.Single().ItemName));
        var byActivity = await s.Client.Post<CashFlowItemsGetProfitAndLossStatementLinesDataResponse>("CashFlowItems/GetProfitAndLossStatementActivities",
            new { startYear = 2027, startMonth = 1, organizationIds = new[] { s.OrganizationId }, isIncome = true, skip = 0, top = 20 });
        // The single income activity lists only the months that have payments, 1 and 3, with no
        // entry for February.
        Assert.Equal([(1, 1000m), (3, 500m)], byActivity.Data.Single().Amounts.OrderBy(a => a.Month).Select(a => (a.Month, a.Amount)));
        var byProject = await s.Client.Post<CashFlowItemsGetProfitAndLossStatementLinesDataResponse>("CashFlowItems/GetProfitAndLossStatementProjects",
            new { startYear = 2027, startMonth = 1, organizationIds = new[] { s.OrganizationId }, isIncome = false, skip = 0, top = 20 });
        // The outcome payment has no project, so it is grouped under the "Без проекта" line.
        Assert.Equal("Без проекта", byProject.Data.Single().ItemName);

        // Only an end date is sent. The March income falls after it and is absent from the sheet.
        var response = await s.Client.PostAsJsonAsync("CashFlowItems/GetExcel", new { endDate = new DateTime(2027, 1, 31), organizationIds = new[] { s.OrganizationId } });
        response.EnsureSuccessStatusCode();
        using var workbook = new XLWorkbook(new MemoryStream(await response.Content.ReadAsByteArrayAsync()));
        var sheet = workbook.Worksheet(1);
        // Row 1 is skipped as the header. Column 2 holds the payment names, in the order checked
        // here.
        Assert.Equal(["Оплата 1", "Зарплата"], sheet.RowsUsed().Skip(1).Select(r => r.Cell(2).GetString()));
    }
}
