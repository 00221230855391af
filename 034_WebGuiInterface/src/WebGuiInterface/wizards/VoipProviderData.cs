/*
 * Holds the values a VoIP provider wizard gathers: the provider name plus edit, line configuration
 * and rule data, each exposed through a read-write property.
 */
namespace WebGuiInterface.wizards
{
    public class VoipProviderData
    {
        #region Data

        private string _providerName;
        private EditVoipPrData _editVoipProvider;
        private LineConfigurationData _lineConfigData;
        private RulesData _rulesData;
        #endregion

        #region Constructor

        /// <summary>
        /// The sub-objects are created up front, so each of these properties returns a usable
        /// object from the start. Only ProviderName begins as null until a page sets it.
        /// </summary>
        public VoipProviderData()
        {
            _editVoipProvider = new EditVoipPrData();
            _lineConfigData = new LineConfigurationData();
            _rulesData = new RulesData();
        }

        #endregion

        #region Properties

        /// <summary>
        /// AddVoipProvider's Next handler sets this after validation, and its second constructor
        /// reads it back into the name box.
        /// </summary>
        public string ProviderName
        {
            set
            {
                _providerName = value;
            }
            get
            {
                return _providerName;
            }
        }

        public EditVoipPrData EditVoipProvider
        {
            set
            {
                _editVoipProvider = value;
            }
            get
            {
                return _editVoipProvider;
            }
        }

        public LineConfigurationData LineConfig
        {
            set
            {
                _lineConfigData = value;
            }
            get
            {
                return _lineConfigData;
            }
        }

        public RulesData VoipRulesData
        {
            set
            {
                _rulesData = value;
            }
            get
            {
                return _rulesData;
            }
        }
         
        #endregion
    }
}
