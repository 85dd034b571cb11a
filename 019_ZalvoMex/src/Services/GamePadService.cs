using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Formula.Controller;
using Formula.Core;
using Formula.Services.Log.Handlers;
using ZalvoMex.Properties;

namespace ZalvoMex.Services
{
      /// <summary>
      /// Watches connected gamepads and raises a status event when the set changes.
      /// </summary>
      public class GamePadService : IDisposable, IGamePadService
      {
            /// <summary>
            /// At most four gamepads are counted.
            /// </summary>
            private const int GamePadCountLimit = 4;
            /// <summary>
            /// Folder name for the controller component this service loads.
            /// </summary>
            private const string PurpleControllerFolder = "purple-controller";
            private readonly IGamePadHandler _gamePadHandler;
            private readonly CompositeDisposable _generalEventDisposables;
            private readonly ILogHandler _logHandler;

            private bool _disposed;
            private EventHandler _gamePadStatusChanged;
            /// <summary>
            /// Set when the controller component fails to load, so callers can show that gamepad
            /// support is unavailable.
            /// </summary>
            private bool _isOccuredLoadError;
            /// <summary>
            /// Fixed at construction; if false, the service does no gamepad work.
            /// </summary>
            private readonly bool _isEnable;
    }
}
