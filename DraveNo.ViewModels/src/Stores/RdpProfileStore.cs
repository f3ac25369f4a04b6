using DraveNo.Models.Models;
using DraveNo.ViewModels.Stores.Interfaces;

namespace DraveNo.ViewModels.Stores
{
    public class RdpProfileStore : IRdpProfileStore
    {
        public RDPProfile? SelectedProfile { get; set; }
    }
}
