/*
 * Pairs a display name with a resource name; a null resource name marks a placeholder.
 */
namespace TellaLin.Dialoge.Classes
{
    internal class ProfileItem
    {
        public string DisplayName { get; set; }
        public string ResourceName { get; set; }
        public bool IsPlaceholder => ResourceName == null;
    }
}
