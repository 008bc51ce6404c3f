/*
 * Groups a price-channel model and an averager model, both created at construction, and copies
 * their settings from another instance through their own From methods.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class VolatilityModel : BaseModel
    {
        private PriceChannelModel
            _PriceChannel = new PriceChannelModel();

        public PriceChannelModel PriceChannel
        {
            get
            {
                return _PriceChannel;
            }
            set
            {
                if (_PriceChannel != value)
                {
                    _PriceChannel = value;
                    OnPropertyChanged("PriceChannel");
                }
            }
        }

        private AveragerModel
            _Averaging = new AveragerModel();

        public AveragerModel Averaging
        {
            get
            {
                return _Averaging;
            }
            set
            {
                if (_Averaging != value)
                {
                    _Averaging = value;
                    OnPropertyChanged("Averaging");
                }
            }
        }

        /// <summary>
        /// Copies into the existing sub-model objects rather than replacing them, so references
        /// held elsewhere stay valid; m must not be null.
        /// </summary>
        public void From(VolatilityModel m)
        {
            PriceChannel.From(m.PriceChannel);
            Averaging.From(m.Averaging);
        }
    }
}
