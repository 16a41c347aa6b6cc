/*
 * An exception that carries only a message, passed to System.Exception.
 */
namespace ValdaVo
{
    class ScenarioConversionException : System.Exception
    {
        public ScenarioConversionException(string msg) : base(msg)
        {
        }
    }
}
