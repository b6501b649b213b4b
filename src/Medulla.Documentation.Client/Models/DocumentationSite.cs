namespace Medulla.Documentation.Client.Models;

/// <summary>
/// The whole documentation site, as read from site.json.
/// </summary>
public class DocumentationSite
{
    /// <summary>
    /// The site's title, shown beside the logo.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// The name of the product that the site documents.
    /// </summary>
    public string Product { get; set; }

    /// <summary>
    /// The author named in the footer.
    /// </summary>
    public string Author { get; set; }

    /// <summary>
    /// The address of the product's repository on GitHub.
    /// </summary>
    public string Github { get; set; }

    /// <summary>
    /// The path of the documentation folder inside that repository, used by the edit link.
    /// </summary>
    public string DocumentationPath { get; set; }

    /// <summary>
    /// The categories of the site, in the order they are shown.
    /// </summary>
    public List<DocumentationCategory> Categories { get; set; } = new();
}
