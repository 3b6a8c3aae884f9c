namespace License
{
    /// <summary>
    /// Klasa bazowa wersji aplikacji (Ver2018..Ver2027).
    /// </summary>
    public abstract class AppVer : AppComponent
    {
    }
}
