namespace Bejeweled.Persistence {
    public class NullResolver {
        public NullResolver()
        {}
        
        public static T OnResolve<T>(T lastSuccessfulSave, T dataSent, T dataOnServer) {
            // deliberately ignore dataOnServer--a local save is going on, so it's clearly outdated
            return dataSent;
        }
    }
}
