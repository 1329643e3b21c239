using System;

namespace Bejeweled.Persistence {

    public class MobileIDPersistor : UnityPlatform.IDPersistor {
        private const string GUID_REGISTRY_KEY = "deviceGUID";

        public MobileIDPersistor()
        {}

        public string GetLocalUID()
        {
            string guid = string.Empty;

            // Get any ID saved locally
            LocalPersistor persistor = new LocalPersistor( UnityEngine.Application.persistentDataPath );
            ID playerID = persistor.Load<ID>();

            // Ok, no ID loaded... let's generate one and save it
            if (playerID == null)
            {
                guid = GetGeneratedGUID();
            }
            // We have a valid ID, use that!
            else
            {
                guid = playerID.StringValue;
            }

            return guid;
        }

        public string GetGeneratedGUID()
        {
            // Ok, try to get a generated GUID from the registry
            string guid = Bejeweled.impl.PlugIns.Instance.GetValueFromRegistry( GUID_REGISTRY_KEY, string.Empty, true );
            
            // That didn't work, go ahead and generate one and save it in the registry
            if (string.IsNullOrEmpty(guid))
            {
                guid = Guid.NewGuid().ToString();
                Bejeweled.impl.PlugIns.Instance.SaveValueToRegistry( GUID_REGISTRY_KEY, guid, true );
            }

            return guid;
        }
    }
}
