/*
 * Plain data holder for one parameter: its name, description, parameter type and default value,
 * all set by the constructor as public writable fields.
 */
using System;

namespace WallBoard.Utils
{
    public class ParameterObj
    {
        public String Name;
        public String Description;
        public SOLLAVEX.Configuration.ParameterType ParamType;
        public object DefValue;

        public ParameterObj(String name, String desc, SOLLAVEX.Configuration.ParameterType prmType, object defValue)
        {
            Name = name;
            Description = desc;
            ParamType = prmType;
            DefValue = defValue;
        }
    }
}
