using System;

namespace License
{
    public abstract class LicenseStateComponent:AppComponent
    {
        public abstract Boolean IsActive();
    }
    /// <summary>
    /// komponent wskazuje na to, ze nie mozna okreslic stanu licencji. to
    /// prawdopodobnie konsekwencja bledu. np. wersja licencji ktora aplikacja 
    /// nie obsluguje. 
    /// </summary>
    public class UnKnownState : LicenseStateComponent
    {
        /// <summary>
        /// An undetermined state counts as inactive.
        /// </summary>
        public override bool IsActive()
        {
            return false;
        }
    }
    /// <summary>
    /// Zakonczeniu
    /// </summary>
    public class ExpiredState : LicenseStateComponent
    {
        /// <inheritdoc/>
        public override bool IsActive()
        {
            return false;
        }
    }
    public class ActiveState : LicenseStateComponent
    {
        public override bool IsActive()
        {
            return true;
        }
    }
    /// <summary>
    /// Inherits IsActive true, so an expiring licence still counts as active.
    /// </summary>
    public class ExpiringState : ActiveState
    {
        
    }
}
