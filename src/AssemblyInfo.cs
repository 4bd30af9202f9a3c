using System.Diagnostics.CodeAnalysis;

namespace DeepL.Persistence.Translations
{
    [SuppressMessage("StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "Reviewed.")]
    class AssemblyInfo
    {
    }
}
