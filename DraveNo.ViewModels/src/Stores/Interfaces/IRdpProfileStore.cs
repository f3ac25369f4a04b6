using DraveNo.Models.Models;

namespace DraveNo.ViewModels.Stores.Interfaces
{
    public interface IRdpProfileStore
    {
        /// <summary>
        /// The profile chosen for editing, or null.
        /// </summary>
        RDPProfile? SelectedProfile { get; set; }
    }
}
