/*
 * Extension that parses any Code through CodeExploded to obtain its Apka.
 */
namespace License
{
    public static class CodeExploder
    {       
        public static Apka GetApp(this Code code) {
            CodeExploded ce = new CodeExploded(code);
           return  ce.GetApp();
        }
    }
}
