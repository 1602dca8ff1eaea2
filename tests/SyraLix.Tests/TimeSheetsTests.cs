/*
 * Exercises time sheets through the shared host's HTTP API and renders two client components
 * directly. Each test calls SetupAsync with its own name to create a worker with the TimeSheetUser
 * role and a project whose approver is the admin. The setup also adds one stage and one activity
 * and returns signed-in clients for both users. The names keep tests apart in the shared database.
 * CreateAsync posts one sheet for that setup with whichever client is given. The tracker test runs
 * a Python process on a free port, and the rendering tests walk Blazor render tree frames,
 * descending into nested fragments.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using ClosedXML.Excel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.EntityFrameworkCore;
using SyraLix.Client.Pages.TimeSheets;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Activities;
using SyraLix.Shared.Models.Projects;
using SyraLix.Shared.Models.SubProjects;
using SyraLix.Shared.Models.TimeSheets;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Tests;

/// <summary>
/// Таймшиты: утверждение, календарь и аналитика, прогресс за месяц, Excel, задачи внешнего трекера.
/// </summary>
[Collection(nameof(SyraLixHost))]
public class TimeSheetsTests(SyraLixHost host)
{
    private sealed record Setup(HttpClient Admin, HttpClient Worker, string WorkerId, ProjectModel Project, SubProjectModel Stage, ActivityModel Activity);

    private async Task<Setup> SetupAsync(string name)
    {
        var admin = await host.SignedInClientAsync();
        // The admin's id is read straight from the database because the project needs it as its
        // approver.
        var adminId = await host.Db(db => db.Users.Where(u => u.Email == SyraLixHost.AdminEmail).Select(u => u.Id).SingleAsync());
        var roles = await admin.OData<RoleModel>("RolesOdata");
        var email = $"{name}@example.org";
        var worker = await admin.Post<UserModel>("Users/Create", new
        {
            userName = email, password = "Worker123!", lastName = name, roles = new[] { roles.Single(r => r.Name == "TimeSheetUser").Id }
        });
        var project = await admin.Post<ProjectModel>("Projects/Create", new { name = "ТШ " + name, approverId = adminId });
        var stage = await admin.Post<SubProjectModel>("SubProjects/Create", new { name = "Этап", projectId = project.Id });
        var activity = await admin.Post<ActivityModel>("TimeSheetActivities/Create", new { name = "Работа", subProjectId = stage.Id });
        // A separate client signs in as the worker, so its requests carry the worker's identity.
        return new Setup(admin, await host.SignedInClientAsync(email, "Worker123!"), worker.Id, project, stage, activity);
    }

    private static Task<TimeSheetModel> CreateAsync(Setup s, HttpClient client, DateTime date, decimal hours, string description = "Работа") =>
        client.Post<TimeSheetModel>("TimeSheets/Create", new
        {
            timeSheetDate = date, projectId = s.Project.Id, subProjectId = s.Stage.Id, activityId = s.Activity.Id, description, hours
        });

    [Fact]
    public async Task TimeSheets_CreateEditCopyAndDelete_OwnNewSheetsOnly_AndAnAdminsEditKeepsTheAuthor()
    {
        var s = await SetupAsync("tsuser");

        // A create without a description is refused with 400, and the detail text is compared
        // verbatim.
        Assert.Equal("Необходимо указать описание.", await s.Worker.PostAsJsonAsync("TimeSheets/Create", new
        {
            timeSheetDate = new DateTime(2026, 12, 1), projectId = s.Project.Id, subProjectId = s.Stage.Id, activityId = s.Activity.Id, hours = 1m
        }).Refused());
        var sheet = await CreateAsync(s, s.Worker, new DateTime(2026, 12, 1, 15, 30, 0), 4);
        // The time of day sent with the date is dropped: the stored date is the day only, the
        // author is the worker and the status starts at 0.
        Assert.Equal((s.WorkerId, 0, new DateTime(2026, 12, 1)), (sheet.AuthorId, sheet.Status, sheet.TimeSheetDate));

        var edited = await s.Worker.Post<TimeSheetModel>("TimeSheets/Update", new
        {
            id = sheet.Id, timeSheetDate = new DateTime(2026, 12, 2), projectId = s.Project.Id, subProjectId = s.Stage.Id, activityId = s.Activity.Id, description = "Правка", hours = 6m
        });
        Assert.Equal(6m, edited.Hours);
        var editedByAdmin = await s.Admin.Post<TimeSheetModel>("TimeSheets/Update", new
        {
            id = sheet.Id, timeSheetDate = new DateTime(2026, 12, 2), projectId = s.Project.Id, subProjectId = s.Stage.Id, activityId = s.Activity.Id, description = "Правка", hours = 6m
        });
        // An update made by the admin leaves the worker as the author.
        Assert.Equal(s.WorkerId, editedByAdmin.AuthorId);
        var copy = await s.Worker.Put<TimeSheetModel>("TimeSheets/Copy", new { id = sheet.Id });
        // The copy keeps the edited description and hours, resets status to 0 and is dated the day
        // after the source's edited date.
        Assert.Equal(("Правка", 6m, 0, new DateTime(2026, 12, 3)), (copy.Description, copy.Hours, copy.Status, copy.TimeSheetDate));
        // Two sheets now belong to the project: the edited original and its copy.
        Assert.Equal(2, (await s.Worker.OData<TimeSheetModel>($"TimeSheetsOdata?$filter=ProjectId eq {s.Project.Id}")).Count);

        var adminSheet = await CreateAsync(s, s.Admin, new DateTime(2026, 12, 3), 1);
        // The worker cannot see the admin's sheet through OData and gets 404, not 403, when
        // deleting it.
        Assert.Empty(await s.Worker.OData<TimeSheetModel>($"TimeSheetsOdata?$filter=Id eq {adminSheet.Id}"));
        Assert.Equal(HttpStatusCode.NotFound, (await s.Worker.DeleteAsync($"TimeSheets/Delete/{adminSheet.Id}")).StatusCode);

        await s.Worker.Delete($"TimeSheets/Delete/{copy.Id}");
        // After approval, the author can no longer delete or update the sheet, and both calls
        // answer 404.
        await s.Admin.Put<List<long>>("TimeSheets/ApproveAll", new { ids = new[] { sheet.Id } });
        Assert.Equal(HttpStatusCode.NotFound, (await s.Worker.DeleteAsync($"TimeSheets/Delete/{sheet.Id}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await s.Worker.PostAsJsonAsync("TimeSheets/Update", new
        {
            id = sheet.Id, timeSheetDate = new DateTime(2026, 12, 2), projectId = s.Project.Id, subProjectId = s.Stage.Id, activityId = s.Activity.Id, description = "x", hours = 1m
        })).StatusCode);
    }

    [Fact]
    public async Task ApproveAndReject_ByTheProjectsApprover_AndTheAuthorIsNotifiedOfARejection()
    {
        var s = await SetupAsync("approvee");
        var first = await CreateAsync(s, s.Worker, new DateTime(2026, 12, 7), 8);
        var second = await CreateAsync(s, s.Worker, new DateTime(2026, 12, 8), 8);

        // The worker is not the project's approver, so approval is forbidden, and an empty id list
        // is refused with 400.
        Assert.Equal(HttpStatusCode.Forbidden, (await s.Worker.PutAsJsonAsync("TimeSheets/ApproveAll", new { ids = new[] { first.Id } })).StatusCode);
        Assert.Equal("Необходимо указать хотя бы один элемент.", await s.Admin.PutAsJsonAsync("TimeSheets/ApproveAll", new { ids = Array.Empty<long>() }).Refused());

        // ApproveAll returns the ids it changed, and Order makes the check independent of their
        // order.
        Assert.Equal([first.Id, second.Id], (await s.Admin.Put<List<long>>("TimeSheets/ApproveAll", new { ids = new[] { first.Id, second.Id } })).Order());
        Assert.Equal([second.Id], await s.Admin.Put<List<long>>("TimeSheets/RejectAll", new { ids = new[] { second.Id } }));

        var statuses = await s.Worker.OData<TimeSheetModel>($"TimeSheetsOdata?$filter=ProjectId eq {s.Project.Id}&$orderby=Id");
        // Ordered by id, the first sheet stays approved at 1, and the rejected second one is back
        // at status 0.
        Assert.Equal([1, 0], statuses.Select(t => t.Status));
        // SingleAsync proves exactly one notice was queued for the worker: the rejection added one
        // and the approval added none.
        var notice = await host.Db(db => db.NoticesQueueItems.Where(q => q.RecipientId == s.WorkerId).Select(q => q.Notice).SingleAsync());
        Assert.Equal(1, notice.NoticeTypeId);
    }

    [Fact]
    public async Task CalendarAnalyticsAndMonthProgress_SumTheHours()
    {
        var s = await SetupAsync("summer");
        // The business calendar for the year is generated first because the month progress below
        // reads its working hours.
        await s.Admin.Post<bool>("BusinessCalendarItems/GenerateDataForYear", new { year = 2027 });
        await CreateAsync(s, s.Worker, new DateTime(2027, 2, 1), 3);
        await CreateAsync(s, s.Worker, new DateTime(2027, 2, 1), 2);
        await CreateAsync(s, s.Worker, new DateTime(2027, 2, 2), 4);

        // $apply groups the worker's sheets in the month by date and sums hours, giving 3 + 2 = 5
        // for the first day and 4 for the second.
        var days = await s.Worker.GetFromJsonAsync<List<TimeSheetSchedulerModel>>(
            $"odata/TimeSheetsOdata?$apply=filter(AuthorId in ('{s.WorkerId}') and TimeSheetDate ge 2027-02-01 and TimeSheetDate le 2027-02-28)/groupby((TimeSheetDate),aggregate(Hours with sum as Hours))");
        Assert.Equal([5m, 4m], days!.OrderBy(d => d.TimeSheetDate).Select(d => d.Hours));

        // Grouping the project's sheets by activity name puts all three under the single activity:
        // 3 + 2 + 4 = 9.
        var byActivity = await s.Worker.GetFromJsonAsync<List<TimeSheetsHoursByActivityModel>>(
            $"odata/TimeSheetsOdata?$apply=filter(ProjectId eq {s.Project.Id} and TimeSheetDate ge 2027-02-01 and TimeSheetDate le 2027-02-28)/groupby((ActivityName),aggregate(Hours with sum as TotalHours))");
        Assert.Equal(("Работа", 9m), (byActivity!.Single().ActivityName, byActivity[0].TotalHours));

        var progress = await s.Worker.Post<TimeSheetGetProgressInMonthResponse>("TimeSheets/GetTimeSheetProgressInMonth", new { month = 2, year = 2027, userId = s.WorkerId });
        // AddedHours repeats that 9, and TotalHours is checked against a fixed value for that
        // month of the generated calendar.
        Assert.Equal((9m, 160m), (progress.AddedHours, progress.TotalHours));
    }

    [Fact]
    public async Task Excel_ExportsTheFilteredSheets_AndImportsAllRowsOrNoneWithRowErrors()
    {
        var s = await SetupAsync("exporter");
        await CreateAsync(s, s.Worker, new DateTime(2027, 3, 1), 7, "Экспорт");

        var response = await s.Worker.PostAsJsonAsync("TimeSheets/GetExcel", new { startDate = new DateTime(2027, 3, 1), endDate = new DateTime(2027, 3, 31) });
        response.EnsureSuccessStatusCode();
        var file = await response.Content.ReadAsByteArrayAsync();
        using (var workbook = new XLWorkbook(new MemoryStream(file)))
        {
            // Row 1 holds headers, so the only sheet is in row 2: column 1 is the date as
            // dd.MM.yyyy, 2 the author's e-mail, 6 the description and 7 the hours.
            var row = workbook.Worksheet(1).Row(2);
            Assert.Equal(("01.03.2027", "exporter@example.org", "Экспорт", 7), (row.Cell(1).GetString(), row.Cell(2).GetString(), row.Cell(6).GetString(), row.Cell(7).GetValue<int>()));
        }

        // Reopens the exported bytes, applies an edit to the first worksheet and returns the saved
        // workbook as a base64 data URL, the form ImportFromFile accepts.
        string DataUrl(Action<IXLWorksheet> edit)
        {
            using var workbook = new XLWorkbook(new MemoryStream(file));
            edit(workbook.Worksheet(1));
            using var stream = new MemoryStream();
            workbook.SaveAs(stream);
            return "data:application/vnd.openxmlformats-officedocument.spreadsheetml.sheet;base64," + Convert.ToBase64String(stream.ToArray());
        }

        var bad = await s.Worker.Post<TimeSheetImportResponseModel>("TimeSheets/ImportFromFile", new
        {
            fileName = "bad.xlsx", fileContent = DataUrl(sheet =>
            {
                // Row 3 becomes a copy of row 2 with an unknown user's e-mail, so row 2 is valid
                // and row 3 is not.
                sheet.Row(2).CopyTo(sheet.Row(3));
                sheet.Cell(3, 2).Value = "nobody@example.org";
            })
        });
        // Errors are keyed by worksheet row; only row 3 fails, and its message names the unknown
        // e-mail.
        Assert.Equal([3], bad.ImportResults.Keys);
        Assert.Contains("nobody@example.org", bad.ImportResults[3]);
        // Still one sheet: the valid row 2 was not imported either, so an import with a bad row
        // adds nothing.
        Assert.Single(await s.Worker.OData<TimeSheetModel>($"TimeSheetsOdata?$filter=ProjectId eq {s.Project.Id}"));

        // The unedited export imports without errors and adds a second copy of its row, giving two
        // sheets.
        var good = await s.Worker.Post<TimeSheetImportResponseModel>("TimeSheets/ImportFromFile", new { fileName = "ok.xlsx", fileContent = DataUrl(_ => { }) });
        Assert.Empty(good.ImportResults);
        Assert.Equal(2, (await s.Worker.OData<TimeSheetModel>($"TimeSheetsOdata?$filter=ProjectId eq {s.Project.Id}")).Count);
    }

    [Fact]
    public async Task ExternalTaskId_IsLookedUpInTheProjectsTracker_ThroughTheStandInServer()
    {
        var s = await SetupAsync("tracked");
        // The port is found by binding port 0 and releasing it, and the tracker process binds it
        // afterwards.
        var port = FreePort();
        using var tracker = StartTracker(port);
        // Points the project at tracker type 2 with an API URL on the local process, so the
        // lookups below go to it.
        await s.Admin.Put<ProjectModel>("Projects/ProjectSetExternalTaskTrackerParameters", new
        {
            id = s.Project.Id, externalTaskTrackerId = 2, externalTaskTrackerApiUrl = $"http://127.0.0.1:{port}/rest/api/latest/",
            externalTaskTrackerApiUsername = "jira-user", externalTaskTrackerApiPassword = "secret"
        });

        // A known id yields one task with its title and a browse link built on the tracker's base
        // URL; an unknown id yields an empty list, not an error.
        var found = await s.Worker.Post<List<ExternalTaskModel>>("TimeSheets/GetExternalTaskInfo", new { projectId = s.Project.Id, externalTaskId = "WEB-1" });
        Assert.Equal(("WEB-1", "Форма входа", $"http://127.0.0.1:{port}/browse/WEB-1"), (found.Single().TaskId, found[0].TaskTitle, found[0].TaskLink));
        Assert.Empty(await s.Worker.Post<List<ExternalTaskModel>>("TimeSheets/GetExternalTaskInfo", new { projectId = s.Project.Id, externalTaskId = "WEB-404" }));
    }

    [Fact]
    public async Task AddForm_ChangingTheStageClearsTheActivity()
    {
        var form = new AddForm();

        // Sets activity 5, then moves to stage 2, and expects the activity back at 0.
        Assert.Equal(0, await form.ActivityAfterStageChange(activityId: 5, subProjectId: 2));
    }

    /// <summary>
    /// Форма добавления ТШ из календаря.
    /// </summary>
    private sealed class AddForm : TimeSheetAddBase
    {
        /// <summary>
        /// Calls the base form's handlers in the order a user would: pick an activity, then change
        /// the stage.
        /// </summary>
        public async Task<long> ActivityAfterStageChange(long activityId, long subProjectId)
        {
            // Starts at project 1 and stage 1, so the later call moves the stage to a different
            // value.
            Model = new TimeSheetCreateCommand { ProjectId = 1, SubProjectId = 1 };
            OnActivityChange(activityId, Model);
            await OnSubProjectChange(subProjectId, Model);
            return Model.ActivityId;
        }
    }

    [Fact]
    public void List_ShowsTheStatusOfApprovedSheets()
    {
        // Skips to the attribute whose Title is "Статус", then takes the first Template attribute
        // after it, which is that column's cell template.
        var statusTemplate = Frames(new ListPage().Render)
            .SkipWhile(f => f.FrameType != RenderTreeFrameType.Attribute || f.AttributeName != "Title" || (string)f.AttributeValue != "Статус")
            .First(f => f.FrameType == RenderTreeFrameType.Attribute && f.AttributeName == "Template").AttributeValue;

        // Renders the template for an approved sheet and expects the status text among the cell's
        // frames.
        var cell = Frames(((RenderFragment<TimeSheetModel>)statusTemplate)(new TimeSheetModel { Status = (int)TimeSheetStatus.Approved }));
        Assert.Contains(cell, f => f.FrameType == RenderTreeFrameType.Text && f.TextContent == "Утвержден");
    }

    /// <summary>
    /// Кадры фрагмента вместе с кадрами вложенных в него фрагментов.
    /// </summary>
    private static List<RenderTreeFrame> Frames(RenderFragment fragment)
    {
        var builder = new RenderTreeBuilder();
        fragment(builder);
        var frames = builder.GetFrames();
        // The frame buffer can be longer than Count, so only the first Count frames are read;
        // attribute frames holding a RenderFragment are followed by that fragment's own frames,
        // recursively.
        return frames.Array.Take(frames.Count)
            .SelectMany(f => f.FrameType == RenderTreeFrameType.Attribute && f.AttributeValue is RenderFragment inner ? Frames(inner).Prepend(f) : [f])
            .ToList();
    }

    private sealed class ListPage : TimeSheetsList
    {
        /// <summary>
        /// BuildRenderTree is protected, so this subclass exposes it to the test.
        /// </summary>
        public void Render(RenderTreeBuilder builder) => BuildRenderTree(builder);
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static Tracker StartTracker(int port)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        // Walks up from the test output directory until a folder containing stubs is found.
        while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
        {
            dir = dir.Parent!;
        }

        var stubs = Path.Combine(dir.FullName, "stubs");
        var process = Process.Start(new ProcessStartInfo("python3", $"task_tracker.py --port {port} --tasks tasks.json")
        {
            WorkingDirectory = stubs, RedirectStandardOutput = true
        })!;
        // Blocks until the process writes its first line of output, so the test does not call the
        // tracker before that.
        process.StandardOutput.ReadLine();
        return new Tracker(process);
    }

    private sealed class Tracker(Process process) : IDisposable
    {
        public void Dispose()
        {
            // Ends the tracker process when the test's using scope ends.
            process.Kill();
            process.Dispose();
        }
    }
}
