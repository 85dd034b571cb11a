/*
 * Wraps a game pad handler loaded from the purple-controller folder beside the program and merges
 * its connect and disconnect events into one GamePadStatusChanged event. The expected order is to
 * construct, subscribe, call Start, and then query counts with UpdateGamePadCount. Failures while
 * loading or starting are logged and recorded as a load error instead of being thrown. Dispose
 * drops the event subscriptions before disposing the handler.
 */
using System;
using System.IO;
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
      public class GamePadService : IDisposable, IGamePadService
      {
            /// <summary>
            /// Example: with six pads connected, the count reported is 4.
            /// </summary>
            private const int GamePadCountLimit = 4;
            private const string PurpleControllerFolder = "purple-controller";
            private readonly IGamePadHandler _gamePadHandler;
            private readonly CompositeDisposable _generalEventDisposables;
            private readonly ILogHandler _logHandler;

            private bool _disposed;
            private EventHandler _gamePadStatusChanged;
            /// <summary>
            /// Once set, by the constructor or by Start, it stays true, and UpdateGamePadCount
            /// reports 0 for the rest of the instance's life.
            /// </summary>
            private bool _isOccuredLoadError;
            private readonly bool _isEnable;

            /// <summary>
            /// The pads are read through 002's handler on the controller component beside the
            /// program; a handler that cannot start (no device watch, no component) is the load
            /// error.
            /// </summary>
            public GamePadService(ILogHandler logHandler)
            {
                  _logHandler = logHandler;
                  _generalEventDisposables = new CompositeDisposable();
                  _isEnable = true;
                  try
                  {
                        // If this throws, the handler stays null; Start and UpdateGamePadCount
                        // both check for that.
                        _gamePadHandler = new GamePadHandler(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PurpleControllerFolder));
                  }
                  catch (Exception e)
                  {
                        _logHandler.WriteException(e, nameof(GamePadService));
                        _isOccuredLoadError = true;
                  }
            }

            public event EventHandler GamePadStatusChanged
            {
                  add => _gamePadStatusChanged += value;
                  remove => _gamePadStatusChanged -= value;
            }

            public bool IsOccuredLoadError => _isOccuredLoadError;

            public bool IsEnable => _isEnable;

            /// <summary>
            /// Starts the handler; a pad connected or gone tells the status changed.
            /// </summary>
            public void Start()
            {
                  if (!_isEnable || _gamePadHandler == null)
                        return;
                  try
                  {
                        _gamePadHandler.Start();
                  }
                  catch (Exception e)
                  {
                        _logHandler.WriteException(e, nameof(Start));
                        _isOccuredLoadError = true;
                        // Returning here leaves no subscription, so no status events are raised
                        // after a failed start.
                        return;
                  }
                  // Each call to Start adds another subscription, so Start is meant to be called
                  // once. The event carries EventArgs.Empty rather than the handler's arguments,
                  // and it is raised on the thread that raised the handler's event.
                  _generalEventDisposables.Add(Observable.FromEventPattern(h => _gamePadHandler.GamePadConnected += h, h => _gamePadHandler.GamePadConnected -= h)
                        .Merge(Observable.FromEventPattern(h => _gamePadHandler.GamePadDisconnected += h, h => _gamePadHandler.GamePadDisconnected -= h))
                        .Subscribe(_ => _gamePadStatusChanged?.Invoke(this, EventArgs.Empty)));
            }

            /// <summary>
            /// The pads connected now, at most four; none while the handler could not load.
            /// </summary>
            public int UpdateGamePadCount() => _isOccuredLoadError || _gamePadHandler == null ? 0 : Math.Min(_gamePadHandler.GetGamePadCount(), GamePadCountLimit);

            public void Dispose()
            {
                  if (_disposed)
                        return;
                  _disposed = true;
                  // Unsubscribing first means no status event fires from a handler that is being
                  // disposed.
                  _generalEventDisposables.Dispose();
                  _gamePadHandler?.Dispose();
            }
    }
}
