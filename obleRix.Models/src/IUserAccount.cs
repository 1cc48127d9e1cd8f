namespace PortalBuilder.Model
{
    /// <summary>
    /// An account a user logs in to the portal with.
    /// </summary>
    public interface IUserAccount
    {
        string UserID { get; set; }
        string Name { get; set; }
        string Password { get; set; }
        string Description { get; set; }
        string FullName { get; set; }
        string Email { get; set; }
        bool Active { get; set; }
    }
}
