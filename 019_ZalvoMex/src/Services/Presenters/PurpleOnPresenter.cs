/*
 * A progress and game-state presenter for remote play. It holds the remote-play context and
 * service both as lazy instances and as resolved fields, along with the game pod, a progress split
 * and the last progress value, kept as a whole number.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Formula.Data.Game;
using ZalvoMex.Services.PurpleOn;
using Splat;
using Formula.Infrastructure.LogD.Enums;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Models;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.Logging;

namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// The <see cref="PurpleOnPresenter"/> class.
    /// </summary>
    public class PurpleOnPresenter : ProgressPresenterBase, IGameStatePresenter
    {
        private readonly Lazy<PurpleOnContext> _lazyPurpleOnContext;
        private readonly Lazy<IPurpleOnService> _lazyPurpleOnService;

        private readonly int _progressSplit;
        private GamePods _gamePod;
        private int _previousProgress;

        /// <summary>
        /// The <see cref="PurpleOnContext"/> instance.
        /// </summary>
        private PurpleOnContext _purpleOnContext;

        /// <summary>
        /// The <see cref="PurpleOnService"/> instance.
        /// </summary>
        private IPurpleOnService _purpleOnService;
    }
}
