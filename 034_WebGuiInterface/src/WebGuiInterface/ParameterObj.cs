/*
 * Bundles a parameter's name, description, type and default value as public fields set by the
 * constructor. The default is held as object, so it can carry a value of any type.
 */
using SOLLAVEX.Configuration;

namespace WebGuiInterface
{
    public class ParameterObj
    {
        public string Name;
        public string Description;
        public SOLLAVEX.Configuration.ParameterType ParamType;
        public object DefValue;

        public ParameterObj(string name, string desc, SOLLAVEX.Configuration.ParameterType prmType, object defValue)
        {
            Name = name;
            Description = desc;
            ParamType = prmType;
            DefValue = defValue;
        }
    }
}
