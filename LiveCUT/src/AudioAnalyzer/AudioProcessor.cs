/*
 * Turns per-tick level readings from two microphones into a four-step gate state for each one,
 * cycling Inactive, Attack, Active, Release and back to Inactive, with durations taken from the
 * config in milliseconds. ProcessLevels updates both microphone states with the same elapsed time,
 * then applies a cross rule between them, then returns both statuses. Each state keeps running
 * timers across calls, so elapsedTime must be the time since the previous call.
 */
using Serilog;
using System;
using LiveCUT.ConfigManager;

namespace LiveCUT.AudioAnalyzer
{
    #region Status Definition
    public enum MicrophoneStatus
    {
        Inactive, Attack, Active, Release
    }
    #endregion

    #region AudioProcessor Class

    public class AudioProcessor
    {
        private readonly MicrophoneState _mic1State;
        private readonly MicrophoneState _mic2State;

        public AudioProcessor()
        {
             // Используем статический Logger для логгирования в конструкторе
             _mic1State = new MicrophoneState(1);
             _mic2State = new MicrophoneState(2);
             Log.Information("AudioProcessor инициализирован.", "AudioProc");
        }

        public (MicrophoneStatus Mic1Status, MicrophoneStatus Mic2Status) ProcessLevels(
            double mic1LevelDb, double mic2LevelDb,
            double mic1ThresholdDb, double mic2ThresholdDb,
            AppConfig config,
            TimeSpan elapsedTime)
        {
            // Both updates must run before the cross rule, which reads the statuses they just
            // produced.
            _mic1State.Update(mic1LevelDb, mic1ThresholdDb, config, elapsedTime);
            _mic2State.Update(mic2LevelDb, mic2ThresholdDb, config, elapsedTime);

            ApplyPriorityCrossCondition();

            return (_mic1State.CurrentStatus, _mic2State.CurrentStatus);
        }

        private void ApplyPriorityCrossCondition()
        {
            MicrophoneStatus s1 = _mic1State.CurrentStatus;
            MicrophoneStatus s2 = _mic2State.CurrentStatus;

            // Handover case: if one microphone starts its attack while the other is releasing, the
            // speaker change happens at once, with the attacking one jumping to Active and the
            // releasing one to Inactive without waiting for AttackTime or ReleaseTime.
            if (s1 == MicrophoneStatus.Attack && s2 == MicrophoneStatus.Release)
            {
                _mic1State.ForceSetStatus(MicrophoneStatus.Active);
                _mic2State.ForceSetStatus(MicrophoneStatus.Inactive);
            }
            else if (s2 == MicrophoneStatus.Attack && s1 == MicrophoneStatus.Release)
            {
                 _mic2State.ForceSetStatus(MicrophoneStatus.Active);
                 _mic1State.ForceSetStatus(MicrophoneStatus.Inactive);
            }
        }

        /// <summary>
        /// Release still counts as active, so a microphone stays active through its release tail.
        /// </summary>
        public bool IsMic1Active() => _mic1State.IsConsideredActive();
        public bool IsMic2Active() => _mic2State.IsConsideredActive();
        public double GetMic1Level() => _mic1State.CurrentLevelDb;
        public double GetMic2Level() => _mic2State.CurrentLevelDb;
    }

    internal class MicrophoneState
    {
        private readonly int _micNumber;

        #region Public Properties
        public MicrophoneStatus CurrentStatus { get; private set; }
        /// <summary>
        /// Holds -100 dB until the first Update.
        /// </summary>
        public double CurrentLevelDb { get; private set; } = -100.0;
        #endregion

        #region Private Fields
        /// <summary>
        /// Reset to zero on every status change; the Attack and Release durations are measured with
        /// it.
        /// </summary>
        private TimeSpan _timeInCurrentStatus = TimeSpan.Zero;
        /// <summary>
        /// Run lengths of consecutive ticks above or below the threshold; each Update zeroes one of
        /// them.
        /// </summary>
        private TimeSpan _timeAboveThreshold = TimeSpan.Zero;
        private TimeSpan _timeBelowThreshold = TimeSpan.Zero;
        #endregion

        #region Constructor
        public MicrophoneState(int micNumber)
        {
            _micNumber = micNumber;
        }
        #endregion

        #region Public Methods
        public void Update(double newLevelDb, double thresholdDb, AppConfig config, TimeSpan elapsedTime)
        {
            CurrentLevelDb = newLevelDb;

            _timeInCurrentStatus += elapsedTime;
            // Strict comparison: a level equal to the threshold counts as below.
            bool isAboveThreshold = newLevelDb > thresholdDb;

            if (isAboveThreshold)
            {
                _timeAboveThreshold += elapsedTime;
                _timeBelowThreshold = TimeSpan.Zero;
            }
            else
            {
                _timeBelowThreshold += elapsedTime;
                _timeAboveThreshold = TimeSpan.Zero;
            }

            switch (CurrentStatus)
            {
                case MicrophoneStatus.Inactive:
                    var preAttackTime = TimeSpan.FromMilliseconds(config.PreAttackTime);
                    // Example: PreAttackTime 200 with 50 ms ticks needs four ticks in a row above
                    // the threshold; one tick at or below restarts the count.
                    if (isAboveThreshold && _timeAboveThreshold >= preAttackTime)
                        SetStatus(MicrophoneStatus.Attack);
                    break;
                case MicrophoneStatus.Attack:
                    if (!isAboveThreshold)
                    {
                        SetStatus(MicrophoneStatus.Inactive);
                    }
                    else
                    {
                        var attackTime = TimeSpan.FromMilliseconds(config.AttackTime);
                        // Counted from entering Attack, so with AttackTime 100 and 50 ms ticks it
                        // takes two more ticks above the threshold to reach Active; a single tick
                        // below drops straight back to Inactive.
                        if (_timeInCurrentStatus >= attackTime)
                            SetStatus(MicrophoneStatus.Active);
                    }
                    break;
                case MicrophoneStatus.Active:
                    var preReleaseTime = TimeSpan.FromMilliseconds(config.PreReleaseTime);
                    // Leaving Active needs PreReleaseTime of continuous signal below the
                    // threshold, so short pauses keep the microphone Active.
                    if (!isAboveThreshold && _timeBelowThreshold >= preReleaseTime)
                        SetStatus(MicrophoneStatus.Release);
                    break;
                case MicrophoneStatus.Release:
                    if (isAboveThreshold)
                    {
                        SetStatus(MicrophoneStatus.Active);
                    }
                    else
                    {
                        var releaseTime = TimeSpan.FromMilliseconds(config.ReleaseTime);
                        if (_timeInCurrentStatus >= releaseTime)
                            SetStatus(MicrophoneStatus.Inactive);
                    }
                    break;
            }
        }

        public void ForceSetStatus(MicrophoneStatus newStatus)
        {
            // Skipping an unchanged status keeps the time-in-status counter from being reset.
            if (CurrentStatus != newStatus)
            {
                 SetStatus(newStatus);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Only the time-in-status counter is reset; the above and below run lengths carry over
        /// into the new status.
        /// </summary>
        private void SetStatus(MicrophoneStatus newStatus)
        {
            CurrentStatus = newStatus;
            _timeInCurrentStatus = TimeSpan.Zero;
        }
        public bool IsConsideredActive()
        {
             return CurrentStatus == MicrophoneStatus.Active || CurrentStatus == MicrophoneStatus.Release;
        }
        #endregion
    }
    #endregion
}
