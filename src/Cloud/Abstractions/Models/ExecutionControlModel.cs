/*
 * Holds limits on executions whose time exceeds a threshold in milliseconds, plus an Enabled
 * switch. It inherits change notification from BaseModel, and each setter raises it only when the
 * value differs. The three Visibility methods all return Enabled, so the threshold and both count
 * limits are shown only while the feature is on. From copies another instance through the setters.
 */
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class ExecutionControlModel : BaseModel
    {
        private bool _Enabled = false;

        /// <summary>
        /// The threshold and both count limits default to zero, as no initializer is given, until
        /// they are set or copied in.
        /// </summary>
        private int _ExecutionThresholdMs;

        private int _MaxExecutionsCountAboveThreshold;

        private int _MaxConsecutiveExecutionsCountAboveThreshold;

        [Display(Name = "Enabled")]
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }

            set
            {
                if (_Enabled != value)
                {
                    _Enabled = value;
                    // Notifies with a string literal that must match the property name if it is
                    // renamed.
                    OnPropertyChanged("Enabled");
                }
            }
        }

        [Display(Name = "Threshold(ms)")]
        public int ExecutionThresholdMs
        {
            get
            {
                return _ExecutionThresholdMs;
            }

            set
            {
                if (_ExecutionThresholdMs != value)
                {
                    _ExecutionThresholdMs = value;
                    OnPropertyChanged("ExecutionThresholdMs");
                }
            }
        }

        /// <summary>
        /// All three limit fields share this single rule, so toggling Enabled is the only thing
        /// that changes their visibility.
        /// </summary>
        public bool ExecutionThresholdMsVisibility()
        {
            return Enabled;
        }

        [Display(Name = "Max Executions Count Above Threshold")]     
        public int MaxExecutionsCountAboveThreshold
        {
            get
            {
                return _MaxExecutionsCountAboveThreshold;
            }

            set
            {
                if (_MaxExecutionsCountAboveThreshold != value)
                {
                    _MaxExecutionsCountAboveThreshold = value;
                    OnPropertyChanged("MaxExecutionsCountAboveThreshold");
                }
            }
        }

        public bool MaxExecutionsCountAboveThresholdVisibility()
        {
            return Enabled;
        }

        [Display(Name = "Max Consecutive Executions Count Above Threshold")]
        public int MaxConsecutiveExecutionsCountAboveThreshold
        {
            get
            {
                return _MaxConsecutiveExecutionsCountAboveThreshold;
            }

            set
            {
                if (_MaxConsecutiveExecutionsCountAboveThreshold != value)
                {
                    _MaxConsecutiveExecutionsCountAboveThreshold = value;
                    OnPropertyChanged("MaxConsecutiveExecutionsCountAboveThreshold");
                }
            }
        }

        public bool MaxConsecutiveExecutionsCountAboveThresholdVisibility()
        {
            return Enabled;
        }

        public void From(ExecutionControlModel source)
        {
            // Enabled is copied first, so a listener refreshing visibility on that event still
            // reads the old threshold and limits, which are updated by the following lines.
            Enabled = source.Enabled;
            ExecutionThresholdMs = source.ExecutionThresholdMs;
            MaxExecutionsCountAboveThreshold = source.MaxExecutionsCountAboveThreshold;
            MaxConsecutiveExecutionsCountAboveThreshold = source.MaxConsecutiveExecutionsCountAboveThreshold;
        }
    }
}
