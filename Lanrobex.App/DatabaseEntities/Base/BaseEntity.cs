namespace Lanrobex.App.DatabaseEntities.Base
{
    public class BaseEntity : Entity              
    {

        public bool IsEnabled { get; set; }   

        public bool IsDeleted { get; set; }     

        public DateTimeOffset CreationDate { get; set; }   
        public bool HasPendingUpdate { get; set; } //Update the not synchronysed field
        public bool HasPendingInsert { get; set; } //Insert in database the not synchronysed field
        /// <summary>
        /// Default stamp for rows created locally. The ConvertToEntity methods overwrite it with
        /// the DTO's date.
        /// </summary>
        public BaseEntity()
        {
            this.CreationDate = DateTimeOffset.UtcNow;
        }
   

    }
        
}
