namespace Medulla.Documentation.Client.Models;

/// <summary>
/// The text of the header's search forms.
/// </summary>
public class DocumentationSearch
{
    /// <summary>
    /// The text typed into either search box.
    /// </summary>
    public string Query { get; set; }
}
