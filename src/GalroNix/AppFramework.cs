namespace GalroNix.AppFramework {
    /// <summary>
    /// Holds the application's settings object, made once at registration.
    /// </summary>
    public class AppContextCommonGeneric<T> {
        public static AppContextCommonGeneric<T> Default { get; protected set; }
    }
}
