using System;

namespace License
{
    /// <summary>
    /// klasa bazowa dla wyjatkow zwiazanych z aktywacja.
    /// </summary>
    public class ActivationError : Exception
    {

    }
    /// <summary>
    /// error zwraciany klient serwera aktywacji w wypadku, gdy w 
    /// zapytaniu wyslano puste kody.
    /// </summary>
    public class EmptyCodeError : ActivationError
    {

    }
    /// <summary>
    /// error zwraciany klient serwera aktywacji w wypadku, gdy w 
    /// zapytaniu wyslano blednie sformatowany kod lub kod, ktory
    /// nie moze byc zaakceptowany z innych wzgledow (np. nie dla
    /// tego pc)
    /// </summary>
    public class InvalidCodeError : ActivationError
    {
    }

    /// <summary>
    /// błąd łączności z serwerem
    /// </summary>
    public class ConectionError: ActivationError
    {

    }
    /// <summary>
    /// błąd timeout serwera
    /// </summary>
    public class ConectionTimeOutError : ActivationError
    {

    }
    /// <summary>
    /// Carries no data. Handlers tell activation failures apart by type, so keep it deriving from
    /// ActivationError so a catch of the base still covers it.
    /// </summary>
    public class ConnectionHaveBeenBroken : ActivationError
    {

    }

    /// <summary>
    /// Carries no data. It is recognised by type only, like the other activation errors in this
    /// file.
    /// </summary>
    public class ElevatedPermisionsRequiredError : ActivationError
    {

    }

    /// <summary>
    /// Carries no data. Keep the ActivationError base so generic activation handlers still catch
    /// it.
    /// </summary>
    public class ApplicationNotInstalledError : ActivationError
    {

    }
    /// <summary>
    /// error - kod moze dzialac tylko na jednym stanowisku
    /// </summary>
    public class CodeHaveBeedActivatedBefore:ActivationError
    {

    }
    /// <summary>
    /// error zwrocony przez serwer, gdy kod został już używany.
    /// klient aplikacji powinien zaktualiowawac kod w systemie.
    /// </summary>
    public class CodeHasBeedUpdated : ActivationError
    {

    }
    /// <summary>
    /// error moze byc nieco mylacy. W przypadku kodow 
    /// instalacyjnych (na ktore nie ma licencji czasowych), serwer
    /// zwraca ten error. Np. klient ma stara wersje zrx w pliku 
    /// wykonawczym i pyta o nowa, ale sie nie dogadaja, bo stara
    /// interpretuje brak dodatkowych informacji informacja o uszkodzonym
    /// kodzie. 
    /// 
    /// tak jest w instalatorze 5.1, 3.4 i innych. w ver 6 <c>CodeHaveBeenInstalledOnAnotherPCError</c>
    /// i <c>CodeCorupted</c>
    /// </summary>
    public class BeforeActivationReturnOldDocError:ActivationError
    {

    }
    /// <summary>
    /// kod zablokowany przez administratora
    /// </summary>
    public class CodeHasBeedLocked : ActivationError
    {

    }
    /// <summary>
    /// błąd gdy odbierzemy request nie obsługiwany przez obecną wersję kleinta. 
    /// </summary>
    public class UnhandeledRequest:ActivationError
    {

    }
    /// <summary>
    /// Licencja wygasla - serwer aktywacji nie mogla odlicz 
    /// czasu. Zglos klientowi by zaktualizowal swoj zegar 
    /// </summary>
    public class LicenseExpiredError:ActivationError
    {

    }
    /// <summary>
    /// Nie znaleziony 
    /// </summary>
    public class CodeUnknownError:ActivationError
    {

    }
    /// <summary>
    /// Kod i w pelni prawidlowy lecz zostal wystawiony dla dla innego 
    /// stanowiska.
    /// </summary>
    public class InvalidPCError:ActivationError
    {

    }
    /// <summary>
    /// Carries no data. It is distinguished from DBOperationError only by type.
    /// </summary>
    public class DBIsNotRuningError : ActivationError
    {

    }
    /// <summary>
    /// Nie mozna zapisac informacji o instalacji na serwerze.
    /// </summary>
    public class DBOperationError : ActivationError
    {

    }
    /// <summary>
    /// Serwer zwrocil NULLa w miejscu oczekiwania odpowiedzi 
    /// jest on jedno z klient powinnien uznac za bład
    /// </summary>
    public class NullResponseError:ActivationError
    {

    }
    /// <summary>
    /// Carries no data. It derives from ActivationError, so a catch of the base class also covers a
    /// failed save.
    /// </summary>
    public class FailedToSaveLicense : ActivationError
    {

    }
}
