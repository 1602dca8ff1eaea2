/*
 * Drives projects and their parts through the same API the client calls. This covers projects with
 * an approver, a logo and task-tracker settings, stages, activities, capacities, the project team,
 * the hours and budget diagrams and the monthly resource plan. ProjectWithStageAsync builds a
 * project with one stage and one activity that most tests extend. Rows such as time sheets and
 * extra users are written straight into the database through host.Db. The last test drives a
 * multi-select picker component directly to check what it reports when cleared.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.EntityFrameworkCore;
using SyraLix.Client.Pages.Components;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Activities;
using SyraLix.Shared.Models.Projects;
using SyraLix.Shared.Models.ProjectTeams;
using SyraLix.Shared.Models.SubProjectCapacities;
using SyraLix.Shared.Models.SubProjects;

namespace SyraLix.Tests;

/// <summary>
/// Проекты, этапы, активности, мощности, команда, диаграммы и ресурсный план через API, который вызывает клиент.
/// </summary>
[Collection(nameof(SyraLixHost))]
public class ProjectsTests(SyraLixHost host)
{
    /// <summary>
    /// Returns the admin client together with the admin's user id, which tests use as the approver
    /// and as the capacity owner.
    /// </summary>
    private async Task<(HttpClient Client, string AdminId)> SignInAsync()
    {
        var client = await host.SignedInClientAsync();
        var adminId = await host.Db(db => db.Users.Where(u => u.Email == SyraLixHost.AdminEmail).Select(u => u.Id).SingleAsync());
        return (client, adminId);
    }

    /// <summary>
    /// Stage dates default to December 2026 and the stage budget is 500000, a value the diagram
    /// test asserts. The activity is created under the stage.
    /// </summary>
    private static async Task<(ProjectModel Project, SubProjectModel Stage, ActivityModel Activity)> ProjectWithStageAsync(HttpClient client, string approverId, string name,
        DateTime? startDate = null, DateTime? endDate = null)
    {
        var project = await client.Post<ProjectModel>("Projects/Create", new { name, approverId });
        var stage = await client.Post<SubProjectModel>("SubProjects/Create", new
        {
            name = "Этап 1", projectId = project.Id, startDate = startDate ?? new DateTime(2026, 12, 1), endDate = endDate ?? new DateTime(2026, 12, 31), budget = 500000m
        });
        var activity = await client.Post<ActivityModel>("TimeSheetActivities/Create", new { name = "Разработка", subProjectId = stage.Id });
        return (project, stage, activity);
    }

    /// <summary>
    /// The tracker password is written but never returned: the OData read gives null while the
    /// database column still holds "secret".
    /// </summary>
    [Fact]
    public async Task Projects_CreateListEditLogoTrackerAndDelete_AndTheTrackerPasswordNeverComesBack()
    {
        var (client, adminId) = await SignInAsync();

        // A project without an approver (РП) is refused.
        Assert.Equal("Необходимо указать РП.", await client.PostAsJsonAsync("Projects/Create", new { name = "Без РП" }).Refused());
        var project = await client.Post<ProjectModel>("Projects/Create", new { name = "CRM", approverId = adminId, description = "d" });
        // A second project with a name already in use is refused.
        Assert.Equal("Указанное название уже существует.", await client.PostAsJsonAsync("Projects/Create", new { name = "CRM", approverId = adminId }).Refused());
        await client.Post<ProjectModel>("Projects/Update", new { id = project.Id, name = "CRM 2", approverId = adminId });
        await client.Put<ProjectModel>("Projects/SetLogo", new { id = project.Id, logoContent = "data:image/png;base64,AA==" });
        await client.Put<ProjectModel>("Projects/ProjectSetExternalTaskTrackerParameters", new
        {
            id = project.Id, externalTaskTrackerId = 2, externalTaskTrackerApiUrl = "http://127.0.0.1:1/rest/api/latest/",
            externalTaskTrackerApiUsername = "u", externalTaskTrackerApiPassword = "secret"
        });

        var listed = await client.GetFromJsonAsync<ProjectModel>($"odata/ProjectsOdata({project.Id})");
        Assert.Equal(("CRM 2", "data:image/png;base64,AA==", 2, (string?)null), (listed!.Name, listed.LogoContent, listed.ExternalTaskTrackerId, listed.ExternalTaskTrackerApiPassword));
        var stored = await host.Db(db => db.Projects.Where(p => p.Id == project.Id).Select(p => p.ExternalTaskTrackerApiPassword).SingleAsync());
        Assert.Equal("secret", stored);

        // Delete returns the deleted id, and a second delete of the same id gives 404.
        Assert.Equal(project.Id, await client.Delete($"Projects/Delete/{project.Id}"));
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync($"Projects/Delete/{project.Id}")).StatusCode);
    }

    [Fact]
    public async Task StagesActivitiesAndCapacities_CreateUpdateDelete_WithTheirValidators()
    {
        var (client, adminId) = await SignInAsync();
        var (project, stage, activity) = await ProjectWithStageAsync(client, adminId, "Стадии");

        // A stage name already used in the same project is refused.
        Assert.Equal("Указанное название уже существует.",
            await client.PostAsJsonAsync("SubProjects/Create", new { name = "Этап 1", projectId = project.Id }).Refused());
        var renamed = await client.Post<SubProjectModel>("SubProjects/Update", new { id = stage.Id, name = "Этап 1а", projectId = project.Id, budget = 1m });
        Assert.Equal(("Этап 1а", 1m), (renamed.Name, renamed.Budget));

        // The capacity is created at 8 hours a day and then updated to 4. The listing shows the
        // new value with the activity's name.
        var capacity = await client.Post<SubProjectCapacityModel>("SubProjectCapacities/Create", new
        {
            hoursPerDay = 8m, pricePerHour = 1000m, activityId = activity.Id, userId = adminId, subProjectId = stage.Id
        });
        await client.Post<SubProjectCapacityModel>("SubProjectCapacities/Update", new
        {
            id = capacity.Id, hoursPerDay = 4m, pricePerHour = 1000m, activityId = activity.Id, userId = adminId, subProjectId = stage.Id
        });
        var capacities = await client.OData<SubProjectCapacityModel>($"SubProjectCapacitiesOdata?$filter=SubProjectId eq {stage.Id}");
        Assert.Equal((4m, "Разработка"), (capacities.Single().HoursPerDay, capacities.Single().ActivityName));

        await client.Post<ActivityModel>("TimeSheetActivities/Update", new { id = activity.Id, name = "Кодирование", subProjectId = stage.Id });
        Assert.Equal("Кодирование", (await client.OData<ActivityModel>($"TimeSheetActivitiesOdata?$filter=Id eq {activity.Id}")).Single().Name);

        await client.Delete($"SubProjectCapacities/Delete/{capacity.Id}");
        await client.Delete($"TimeSheetActivities/Delete/{activity.Id}");
        await client.Delete($"SubProjects/Delete/{stage.Id}");
        // Only the project's stage list is checked to be empty; the project itself is left in
        // place.
        Assert.Empty(await client.OData<SubProjectModel>($"SubProjectsOdata?$filter=ProjectId eq {project.Id}"));
    }

    [Fact]
    public async Task Deleting_IsRefusedWhileTimeSheetsUseTheProjectStageOrActivity()
    {
        var (client, adminId) = await SignInAsync();
        var (project, stage, activity) = await ProjectWithStageAsync(client, adminId, "С таймшитами");
        // The time sheet is added straight to the database and refers to the project, the stage
        // and the activity at once.
        await host.Db(async db =>
        {
            db.TimeSheets.Add(new TimeSheet { AuthorId = adminId, ProjectId = project.Id, SubProjectId = stage.Id, ActivityId = activity.Id, TimeSheetDate = new DateTime(2026, 12, 2), Hours = 8 });
            return await db.SaveChangesAsync();
        });

        // Each refused delete leaves its target in place, so the stage and the activity still
        // exist when their own deletes are tried.
        foreach (var route in new[] { $"Projects/Delete/{project.Id}", $"SubProjects/Delete/{stage.Id}", $"TimeSheetActivities/Delete/{activity.Id}" })
        {
            Assert.NotEmpty(await client.DeleteAsync(route).Refused());
        }
    }

    [Fact]
    public async Task ProjectPageDiagrams_CountCapacityFromTheBusinessCalendar_AndPriceTimeSheetsPerHour()
    {
        var (client, adminId) = await SignInAsync();
        var (project, stage, activity) = await ProjectWithStageAsync(client, adminId, "Диаграммы");
        // Generates the 2026 calendar so the capacity's days have working hours to count against.
        await client.Post<bool>("BusinessCalendarItems/GenerateDataForYear", new { year = 2026 });
        // 2 hours a day at 100 per hour, on 1 and 2 December.
        await client.Post<SubProjectCapacityModel>("SubProjectCapacities/Create", new
        {
            hoursPerDay = 2m, pricePerHour = 100m, activityId = activity.Id, userId = adminId, subProjectId = stage.Id,
            startDate = new DateTime(2026, 12, 1), endDate = new DateTime(2026, 12, 2)
        });
        await host.Db(async db =>
        {
            db.TimeSheets.Add(new TimeSheet { AuthorId = adminId, ProjectId = project.Id, SubProjectId = stage.Id, ActivityId = activity.Id, TimeSheetDate = new DateTime(2026, 12, 1), Hours = 3 });
            return await db.SaveChangesAsync();
        });

        var hours = (await client.Post<GetTsCapacityDiagramDataResponse>("Projects/GetTsCapacityDiagramData", new { projectId = project.Id })).Data.Single();
        // Capacity is 2 days × 2 hours = 4, and time sheets hold the 3 hours logged above.
        Assert.Equal((3m, 4m), (hours.TimeSheetsCount, hours.CapacityCount));
        var budget = (await client.Post<GetBudgetTsCapacityDiagramDataResponse>("Projects/GetBudgetTsCapacityDiagramData", new { projectId = project.Id })).Data.Single();
        // The capacity budget is 4 × 100 = 400, and the 3 logged hours priced at the same 100 per
        // hour give 300. The stage budget comes through as 500000.
        Assert.Equal((500000m, 400m, 300m), (budget.SubProjectBudget, budget.CapacityBudget, budget.TimeSheetsBudget));
    }

    [Fact]
    public async Task ProjectTeam_AddAndRemoveMember_NotifiesTheMember_AndAnUnknownProjectIsNotFound()
    {
        var (client, adminId) = await SignInAsync();
        var (project, _, _) = await ProjectWithStageAsync(client, adminId, "Команда");
        // The member is inserted directly as a user with no password, since it only needs an id.
        var memberId = await host.Db(async db =>
        {
            var user = new ApplicationUser { UserName = "member@example.org", Email = "member@example.org", LastName = "Участник" };
            db.Users.Add(user);
            await db.SaveChangesAsync();
            return user.Id;
        });

        var team = await client.Post<List<ProjectTeamUserModel>>("ProjectTeams/GetDefaultProjectTeamUsers", new { projectId = project.Id });
        // The default team starts with the admin alone, the project's approver.
        Assert.Equal(adminId, team.Single().UserId);
        await client.Post<ProjectTeamUserModel>("ProjectTeams/AddMember", new { projectTeamId = team[0].ProjectTeamId, userId = memberId });
        Assert.Equal(2, (await client.Post<List<ProjectTeamUserModel>>("ProjectTeams/GetDefaultProjectTeamUsers", new { projectId = project.Id })).Count);
        await client.Post<ProjectTeamUserModel>("ProjectTeams/RemoveMember", new { projectTeamId = team[0].ProjectTeamId, userId = memberId });

        // Adding and then removing the member each queued one notice for them, of types 201 and
        // 202.
        var notices = await host.Db(db => db.NoticesQueueItems.Where(q => q.RecipientId == memberId).Select(q => q.Notice.NoticeTypeId).OrderBy(t => t).ToListAsync());
        Assert.Equal([201, 202], notices);
        // An unknown project id gives 404 with the id in the message.
        Assert.Contains("99999", await client.PostAsJsonAsync("ProjectTeams/GetDefaultProjectTeamUsers", new { projectId = 99999 }).Refused(HttpStatusCode.NotFound));
    }

    [Fact]
    public async Task ResourcePlan_FiltersUsersBeforePaging_CountsAllMatches_AndTakesStagesThatMeetTheMonth_WithOrWithoutProjects()
    {
        var (client, adminId) = await SignInAsync();
        await client.Post<bool>("BusinessCalendarItems/GenerateDataForYear", new { year = 2027 });
        // The stage covers the first quarter of 2027, and the capacity below runs from 11 to 22
        // January at 2 hours a day.
        var (project, stage, activity) = await ProjectWithStageAsync(client, adminId, "Квартал", new DateTime(2027, 1, 1), new DateTime(2027, 3, 31));
        await client.Post<SubProjectCapacityModel>("SubProjectCapacities/Create", new
        {
            hoursPerDay = 2m, pricePerHour = 100m, activityId = activity.Id, userId = adminId, subProjectId = stage.Id,
            startDate = new DateTime(2027, 1, 11), endDate = new DateTime(2027, 1, 22)
        });
        var january = await client.Post<GetResourcePlanDataResponse>("Projects/GetResourcePlan", new
        {
            year = 2027, month = 1, skip = 0, top = 10, userIds = new[] { adminId }, projectIds = new[] { project.Id }
        });
        var days = january.Data.Single().Capacities;
        // Only working days appear: 16 and 17 January 2027 fall on a weekend and drop out, leaving
        // ten days.
        Assert.Equal([11, 12, 13, 14, 15, 18, 19, 20, 21, 22], days.Select(d => d.Date.Day));
        Assert.All(days, d => Assert.Equal(2m, d.HoursPerDay));
        var withoutProjectFilter = await client.Post<GetResourcePlanDataResponse>("Projects/GetResourcePlan", new
        {
            year = 2027, month = 1, skip = 0, top = 10, userIds = new[] { adminId }, projectIds = (long[]?)null
        });
        // Without a project filter, other projects' capacities can appear as well, so only this
        // project's days are compared. They match the filtered result day for day.
        Assert.Equal(days.Select(d => d.Date), withoutProjectFilter.Data.Single().Capacities.Where(c => c.ProjectId == project.Id).Select(d => d.Date));
        await host.Db(async db =>
        {
            // Three more users with no capacities, so the unfiltered plan has more users than one
            // page.
            db.Users.AddRange(Enumerable.Range(1, 3).Select(i => new ApplicationUser { UserName = $"a{i}@example.org", LastName = $"А{i}" }));
            return await db.SaveChangesAsync();
        });

        // With no user filter and top 2, the page holds 2 rows while Count covers every matching
        // user: at least the admin and the three users just added.
        var all = await client.Post<GetResourcePlanDataResponse>("Projects/GetResourcePlan", new { year = 2026, month = 12, skip = 0, top = 2 });
        Assert.Equal(2, all.Data.Count);
        Assert.True(all.Count >= 4, $"count {all.Count}");

        // Filtering to the admin gives a count of 1, so the user filter is applied before counting
        // and paging.
        var admin = await client.Post<GetResourcePlanDataResponse>("Projects/GetResourcePlan", new { year = 2026, month = 12, skip = 0, top = 2, userIds = new[] { adminId } });
        Assert.Equal((1, adminId), (admin.Count, admin.Data.Single().UserId));
    }

    [Fact]
    public async Task ProjectsPicker_ClearedGivesNoProjects()
    {
        List<long>? chosen = null;
        // The callback records the list that the picker reports.
        var picker = new ProjectsPicker { SelectedObjectIdChanged = new EventCallback<List<long>>(null, (Action<List<long>>)(ids => chosen = ids)) };

        // Clearing the choice passes null, and the picker reports an empty list rather than null.
        await picker.Change(null);
        Assert.Empty(chosen!);
    }

    /// <summary>
    /// Выбор нескольких проектов, как на странице ресурсного плана.
    /// </summary>
    private sealed class ProjectsPicker : DictionaryDropDownDataGridMultipleBase
    {
        /// <summary>
        /// Gives the test a public way to call OnObjectChange.
        /// </summary>
        public Task Change(object? value) => OnObjectChange(value);
    }
}
