namespace Medulla.Documentation.Client.Models;

/// <summary>
/// A group of pages, kept in a folder of its own.
/// </summary>
public class DocumentationCategory
{
    /// <summary>
    /// The category's folder, and the first segment of its pages' addresses.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The title shown in the sidebar and the breadcrumbs.
    /// </summary>
    public string ShortTitle { get; set; }

    /// <summary>
    /// The pages of the category, in the order they are shown.
    /// </summary>
    public List<DocumentationPage> Pages { get; set; } = new();
}
