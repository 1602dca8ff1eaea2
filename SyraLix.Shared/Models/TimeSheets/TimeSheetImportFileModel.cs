using MediatR;

namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// FileContent is a string, so the bytes of a binary file have to arrive encoded as text.
/// </summary>
public sealed class TimeSheetImportFileModel : IRequest<TimeSheetImportResponseModel>
{
    /// <summary>
    /// Имя файла
    /// </summary>
    public string FileName { get; set; } = null!;

    /// <summary>
    /// Содержимое файла
    /// </summary>
    public string FileContent { get; init; } = null!;
}
