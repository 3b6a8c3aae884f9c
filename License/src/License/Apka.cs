namespace License
{
    /// <summary>
    /// Klasa Apka opakowuje informacje o aplikacji i uzytej wersji.
    /// W obecnej wersji przechowuje informacje o konfiguracji (np.
    /// w ZwTextile EasyStart, CutParts), lecz obiekt ten nie powinien
    /// przechowywac dodatkowych informacji jak wybrany tryb pracy demo,
    /// typu plugin LT czy samodzielnia prawna... pozniejsze wersje
    /// beda separowaly te informacje od informacji o wyprodukowanej 
    /// aplikacji.
    /// 
    /// 
    /// </summary>
    public class Apka
    {
        

        /// <summary>
        /// Application, version and module together form the registry path built in
        /// ApplicationStateReader.
        /// </summary>
        protected AppName _app;

        protected AppVer _ver;

        protected AppComponent _module;
        

        /// <summary>
        /// kopiowanie konstruktora
        /// </summary>
        /// <param name="app"></param>
        public Apka(Apka app)
        {
            // Copies references only, so both instances share the same component objects.
            _app = app._app;
            _ver = app._ver;
            _module = app._module;
        }

        public Apka(AppName app, AppVer ver)
        {
            _app = app;
            _ver = ver;
            // FullModule's ToString is empty, so no module segment is added to the registry path.
            _module = new FullModule();
        }

        public Apka(AppName app, AppVer ver, AppComponent module)
        {
            _app = app;
            _ver = ver;
            _module = module;
        }

        public AppName GetApp()
        {
            return _app;
        }

        public AppVer GetVersion() {
           
            return _ver;
        }

        public AppComponent GetModule()
        {
            return _module;
        }

        /// <summary>
        /// Internal so that only code in this assembly, such as CodeExploded.GetApp, can attach a
        /// decoded module.
        /// </summary>
        internal void SetModule(AppComponent appComponent)
        {
            _module = appComponent;
        }
    }
}
