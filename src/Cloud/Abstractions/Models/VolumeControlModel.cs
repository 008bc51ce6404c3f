/*
 * Holds the volume settings: fixed volume or multiplier mode, an optional dynamic mode with
 * contract size and leverage, and volume limits and step. Each setter notifies only on a real
 * change. The ...Visibility methods decide which fields a view should show, from Mode, UseDynamic
 * and AllowDynamic. From copies every setting from another instance through the setters. Nothing
 * here enforces the limits, so Volume may lie outside MinVolume..MaxVolume.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class VolumeControlModel : BaseModel
    {
        private VolumeControlMode
            _Mode;

        /// <summary>
        /// Browsable(false) hides the mode from property-grid style editors; it is still read by
        /// the visibility methods.
        /// </summary>
        [Browsable(false)]
        public VolumeControlMode Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                if (_Mode != value)
                {
                    _Mode = value;
                    OnPropertyChanged("Mode");
                }
            }
        }

        private bool
            _AllowDynamic = false;

        [Browsable(false)]
        public bool AllowDynamic
        {
            get
            {
                return _AllowDynamic;
            }
            set
            {
                if (_AllowDynamic != value)
                {
                    _AllowDynamic = value;
                    OnPropertyChanged("AllowDynamic");
                }
            }
        }

        /// <summary>
        /// Defaults are Volume 0.01, Multiplier 1, ContractSize 1, Leverage 100, MinVolume 0.01,
        /// MaxVolume 50 and VolumeStep 0.01.
        /// </summary>
        private double
            _Volume = 0.01;

        /// <summary>
        /// DisplayFormat "F5" asks views to show five decimal places, so 0.01 displays as
        /// "0.01000".
        /// </summary>
        [DisplayFormat(DataFormatString = "F5")]
        public double Volume
        {
            get
            {
                return _Volume;
            }
            set
            {
                if (_Volume != value)
                {
                    _Volume = value;
                    OnPropertyChanged("Volume");
                }
            }
        }

        /// <summary>
        /// Example: Mode Single with UseDynamic false shows Volume; turning UseDynamic on hides it
        /// even if AllowDynamic is false.
        /// </summary>
        public bool VolumeVisibility()
        {
            return Mode == VolumeControlMode.Single && !UseDynamic;
        }

        private double
            _Multiplier = 1;

        [DisplayFormat(DataFormatString = "F5")]
        public double Multiplier
        {
            get
            {
                return _Multiplier;
            }
            set
            {
                if (_Multiplier != value)
                {
                    _Multiplier = value;
                    OnPropertyChanged("Multiplier");
                }
            }
        }

        /// <summary>
        /// Visible only in Multiplier mode with dynamic sizing off, so Volume and Multiplier are
        /// never both visible.
        /// </summary>
        public bool MultiplierVisibility()
        {
            return Mode == VolumeControlMode.Multiplier && !UseDynamic;
        }

        private bool
            _UseDynamic;

        public bool UseDynamic
        {
            get
            {
                return _UseDynamic;
            }
            set
            {
                if (_UseDynamic != value)
                {
                    _UseDynamic = value;
                    OnPropertyChanged("UseDynamic");
                }
            }
        }

        /// <summary>
        /// Only AllowDynamic decides whether the UseDynamic switch is shown; UseDynamic can still
        /// be true while hidden.
        /// </summary>
        public bool UseDynamicVisibility()
        {
            return AllowDynamic;
        }

        private double
            _ContractSize = 1;

        [DisplayFormat(DataFormatString = "F5")]
        public double ContractSize
        {
            get
            {
                return _ContractSize;
            }
            set
            {
                if (_ContractSize != value)
                {
                    _ContractSize = value;
                    OnPropertyChanged("ContractSize");
                }
            }
        }

        /// <summary>
        /// With UseDynamic true but AllowDynamic false, this and LeverageVisibility return false
        /// while Volume and Multiplier are hidden too, so no volume field is shown.
        /// </summary>
        public bool ContractSizeVisibility()
        {
            return UseDynamic && AllowDynamic;
        }

        private double
            _Leverage = 100;

        [DisplayFormat(DataFormatString = "F5")]
        public double Leverage
        {
            get
            {
                return _Leverage;
            }
            set
            {
                if (_Leverage != value)
                {
                    _Leverage = value;
                    OnPropertyChanged("Leverage");
                }
            }
        }

        public bool LeverageVisibility()
        {
            return UseDynamic && AllowDynamic;
        }

        private double
            _MinVolume = 0.01;

        [DisplayFormat(DataFormatString = "F5")]
        public double MinVolume
        {
            get
            {
                return _MinVolume;
            }
            set
            {
                if (_MinVolume != value)
                {
                    _MinVolume = value;
                    OnPropertyChanged("MinVolume");
                }
            }
        }

        private double
            _MaxVolume = 50;

        [DisplayFormat(DataFormatString = "F5")]
        public double MaxVolume
        {
            get
            {
                return _MaxVolume;
            }
            set
            {
                if (_MaxVolume != value)
                {
                    _MaxVolume = value;
                    OnPropertyChanged("MaxVolume");
                }
            }
        }

        private double
            _VolumeStep = 0.01;

        [DisplayFormat(DataFormatString = "F5")]
        public double VolumeStep
        {
            get
            {
                return _VolumeStep;
            }
            set
            {
                if (_VolumeStep != value)
                {
                    _VolumeStep = value;
                    OnPropertyChanged("VolumeStep");
                }
            }
        }

        /// <summary>
        /// Copies Mode and AllowDynamic first, then the values; each setter notifies only for
        /// values that differ. source must not be null.
        /// </summary>
        public void From(VolumeControlModel source)
        {
            Mode = source.Mode;
            AllowDynamic = source.AllowDynamic;
            Volume = source.Volume;
            Multiplier = source.Multiplier;
            UseDynamic = source.UseDynamic;
            ContractSize = source.ContractSize;
            Leverage = source.Leverage;
            MinVolume = source.MinVolume;
            MaxVolume = source.MaxVolume;
            VolumeStep = source.VolumeStep;
        }
    }
}
