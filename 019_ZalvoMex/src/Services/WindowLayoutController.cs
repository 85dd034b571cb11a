/*
 * Window layouts: a minimum of 1020 by 600 and a default of 1020 by 680, alongside a file storage
 * service.
 */
using System.Windows;

using Formula.Services.Log.Handlers;
using Formula.Storage;


using Newtonsoft.Json;

namespace ZalvoMex.Services
{
    public class WindowLayoutController : IWindowLayoutController
    {
        internal static readonly WindowLayout MinimumLayout = new WindowLayout {Size = new Size(1020, 600)};
        internal static readonly WindowLayout DefaultLayout = new WindowLayout {Size = new Size(1020, 680)};

        private readonly IFileStorageService _fileStorageService;
    }
}
