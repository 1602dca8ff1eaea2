using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;

namespace SyraLix.Server.Infrastructure;

/// <summary>
/// Наборы OData под api/odata; имя набора совпадает с именем контроллера.
/// </summary>
public static class ODataModel
{
    public static IEdmModel Build()
    {
        var builder = new ODataConventionModelBuilder();
        return builder.GetEdmModel();
    }
}
