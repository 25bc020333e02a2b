/*
 * Holds contact details gathered for an organisation from a source URL, with the crawl date,
 * culture name and pack id. Every contact channel, from email to LinkedIn, is optional.
 */
namespace Lanrobex.Domain.Models.Crawler;

public class CrawlerContactModel : BaseModel
{
    /// <summary>
    /// Marked Obsolete with a message reserving it for a mapper, so direct calls are flagged. It
    /// leaves the null! strings null.
    /// </summary>
    [Obsolete("Constructor for Mapper")]
    public CrawlerContactModel() { }

    /// <summary>
    /// Assigns each argument straight to its property without validation. The non-nullable strings
    /// are only annotated as non-nullable, so null can still be passed at runtime.
    /// </summary>
    public CrawlerContactModel(Guid id, string cultureName, DateTime crawlerDate, Guid packId, string sourceUrl, string organisationName, string? name, string? description, string? webSite, string? email, string? phone, string? facebook, string? instagram, string? linkedIn)
    {
        Id = id;
        CultureName = cultureName;
        CrawlerDate = crawlerDate;
        PackId = packId;
        SourceUrl = sourceUrl;
        OrganisationName = organisationName;
        Name = name;
        Description = description;
        WebSite = webSite;
        Email = email;
        Phone = phone;
        Facebook = facebook;
        Instagram = instagram;
        LinkedIn = linkedIn;
    }
    
    public Guid Id { get; set; }
    
    public string CultureName { get; set; } = null!;
        
    public DateTime CrawlerDate { get; set; }
        
    public Guid PackId { get; set; }
        
    public string SourceUrl { get; set; } = null!;
        
    public string OrganisationName { get; set; } = null!;

    public string? Name { get; set; }
        
    public string? Description { get; set; }
    
    public string? WebSite { get; set; }
    
    public string? Email { get; set; }
    
    public string? Phone { get; set; }
    
    public string? Facebook { get; set; }
        
    public string? Instagram { get; set; }
        
    public string? LinkedIn { get; set; }
}
