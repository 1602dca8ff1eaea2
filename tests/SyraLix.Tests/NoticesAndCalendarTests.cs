/*
 * Checks that adding a user to a project team creates a notice of type 201 that only that user
 * sees. Reading it clears the unread count, and an email for it reaches the test SMTP server. A
 * second test generates a business-calendar year, edits one day and reads the result back through
 * the scheduler endpoint.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.EntityFrameworkCore;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.BusinessCalendarItems;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.Projects;
using SyraLix.Shared.Models.ProjectTeams;

namespace SyraLix.Tests;

/// <summary>
/// Уведомления с их письмами и производственный календарь.
/// </summary>
[Collection(nameof(SyraLixHost))]
public class NoticesAndCalendarTests(SyraLixHost host)
{
    [Fact]
    public async Task ANotice_IsCountedListedOnlyForItsRecipientReadAndEmailedOverSmtp()
    {
        var admin = await host.SignedInClientAsync();
        // The reader has no roles. Its id is then read from the database, because the create
        // call's response is not used.
        await admin.PostAsJsonAsync("Users/Create", new { userName = "reader@example.org", password = "Reader123!", roles = Array.Empty<string>() });
        var readerId = await host.Db(db => db.Users.Where(u => u.Email == "reader@example.org").Select(u => u.Id).SingleAsync());
        var adminId = await host.Db(db => db.Users.Where(u => u.Email == SyraLixHost.AdminEmail).Select(u => u.Id).SingleAsync());
        var project = await admin.Post<ProjectModel>("Projects/Create", new { name = "Уведомления", approverId = adminId });
        var team = await admin.Post<List<ProjectTeamUserModel>>("ProjectTeams/GetDefaultProjectTeamUsers", new { projectId = project.Id });
        // Adding the reader to the project's default team is what raises the notice checked below.
        await admin.Post<ProjectTeamUserModel>("ProjectTeams/AddMember", new { projectTeamId = team[0].ProjectTeamId, userId = readerId });

        var reader = await host.SignedInClientAsync("reader@example.org", "Reader123!");
        // The plain Notices endpoint returns the unread count, which is 1 here.
        Assert.Equal(1, await reader.GetFromJsonAsync<int>("Notices"));
        var notice = (await reader.OData<NoticeUserModel>("NoticesOdata")).Single();
        Assert.Equal((201, false), (notice.NoticeTypeId, notice.IsRead));
        // The admin filtering by the notice's own id gets nothing back, since the list holds only
        // the signed-in user's notices.
        Assert.Empty(await admin.OData<NoticeUserModel>($"NoticesOdata?$filter=Id eq {notice.Id}"));

        (await reader.PutAsJsonAsync("Notices/Read", new { noticeIds = new[] { notice.Id } })).EnsureSuccessStatusCode();
        Assert.Equal(0, await reader.GetFromJsonAsync<int>("Notices"));
        Assert.True((await reader.OData<NoticeUserModel>("NoticesOdata")).Single().IsRead);

        // The email is checked after the requests return, polling the captured messages every 200
        // ms for up to 20 seconds. If none arrives in that time, the assertion below fails.
        var deadline = DateTime.UtcNow.AddSeconds(20);
        while (!host.Smtp.Messages.Any(m => m.Contains("reader@example.org")) && DateTime.UtcNow < deadline)
        {
            await Task.Delay(200);
        }

        Assert.Contains(host.Smtp.Messages, m => m.Contains("To: reader@example.org"));
    }

    [Fact]
    public async Task BusinessCalendar_GeneratesAYearOfWorkingDays_EditsADay_AndFeedsTheScheduler()
    {
        var client = await host.SignedInClientAsync();

        Assert.True(await client.Post<bool>("BusinessCalendarItems/GenerateDataForYear", new { year = 2030 }));
        // January 2030 has 31 rows. The 1st gets 8 hours and the 5th, a Saturday, gets 0.
        var days = await client.OData<BusinessCalendarItemModel>("BusinessCalendarItemsOdata?$filter=Year eq 2030 and Month eq 1&$orderby=Day");
        Assert.Equal(31, days.Count);
        Assert.Equal((8m, 0m), (days[0].Hours, days[4].Hours));

        var edited = await client.Post<BusinessCalendarItemModel>("BusinessCalendarItems/Update", new { year = 2030, month = 1, day = 1, hours = 0m });
        Assert.Equal(0m, edited.Hours);
        // The end date is inclusive, so 1 to 3 January gives three days: the edited 0 and two
        // 8-hour days.
        var scheduler = await client.Post<List<BusinessCalendarItemSchedulerModel>>("BusinessCalendarItems/GetItemsForScheduler",
            new { startDate = new DateTime(2030, 1, 1), endDate = new DateTime(2030, 1, 3) });
        Assert.Equal([0m, 8m, 8m], scheduler.OrderBy(d => d.Date).Select(d => d.Hours));

        // Generating the same year again succeeds and leaves 365 rows rather than doubling them.
        // The $top=1000 asks for more rows than a year holds.
        Assert.True(await client.Post<bool>("BusinessCalendarItems/GenerateDataForYear", new { year = 2030 }));
        Assert.Equal(365, (await client.OData<BusinessCalendarItemModel>("BusinessCalendarItemsOdata?$filter=Year eq 2030&$top=1000")).Count);
        // 2031 was never generated, so updating one of its days returns 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsJsonAsync("BusinessCalendarItems/Update", new { year = 2031, month = 1, day = 1, hours = 1m })).StatusCode);
    }
}
