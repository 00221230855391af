/*
 * Holds one parameter binding: the gateway parameter, its chosen value, an optional custom string
 * and a read-only flag. The internal constructor sets all four once and the class exposes only
 * getters, so only this assembly creates bindings and none change afterwards.
 */
namespace SOLLAVEX.Configuration.Templates
{
    /// <summary>One parameter/value pair of a template's Source, ParameterIn or ParameterOut fields.</summary>
    public class GatewayTemplateParameterBinding
    {
        private GatewayParameter _param;
        private GatewayParameterValue _value;
        private string _custom;
        private bool _readOnly;

        public GatewayParameter Param { get { return _param; } }
        public GatewayParameterValue Value { get { return _value; } }
        public string Custom { get { return _custom; } }
        public bool ReadOnly { get { return _readOnly; } }

        internal GatewayTemplateParameterBinding(PhoneSystem phonesystem, GatewayParameter param, GatewayParameterValue value, string custom, bool readOnly)
        {
            _param = param;
            _value = value;
            _custom = custom;
            _readOnly = readOnly;
        }
    }
}
