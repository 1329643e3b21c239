/*
 * Keeps one bucket of an account's data in step with the server: Create sets it up, then save,
 * forceSave and load each post a request whose answer comes back through the poster's callback.
 * Every request first asks stateFor for the account's revision. Successful saves and loads store
 * the data as the last save and rewrite the bucket's file. A NeedsResolve answer adopts the
 * server's revision, resolves the data, hands the result to onLoaded and posts it again.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Endure
{
    /**
     * Saves a player's data of one bucket to the Endure server and loads it back.  A save carries the
     * revision it is based on; when the server holds another one it answers NeedsResolve with its data,
     * which is resolved with what was sent and the last successful save, handed to onLoaded and saved
     * again.  The revision and the last successful save are kept in a file per bucket.
     */
    public class Persistor<T> where T : PersistableData, new()
    {
        /// <summary>
        /// Gets the last successful save (a fresh T when none is kept), the data this save sent and
        /// the server's copy, and returns the data to show and to save next.
        /// </summary>
        public delegate T ResolveCallback(T lastSuccessfulSave, T dataSent, T dataOnServer);

        /// <summary>
        /// What the bucket's file holds: the account it belongs to, the revision last agreed with
        /// the server, and the last successful save as JSON.
        /// </summary>
        private class State
        {
            public string account;
            public int v;
            public JToken last;
        }

        private HttpStringPoster poster;
        private string url;
        private string statePath;
        private ResolveCallback resolveCallback;
        private Action<T> onLoaded;
        private EndureLogger logger;
        /// <summary>
        /// Leaves date-like strings as strings, so a stored dto goes back into JsonUtility exactly
        /// as it was written.
        /// </summary>
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        private readonly string bucket = new T().getServerBucket();
        private State state;

        public static Persistor<T> Create(HttpStringPoster poster, string persistentDataPath, string url, ResolveCallback resolveCallback, Action<T> onLoaded, EndureLogger logger)
        {
            Persistor<T> persistor = new Persistor<T>();
            persistor.poster = poster;
            persistor.url = url;
            // The bucket name starts the file name, so each bucket keeps its own state; a bucket
            // "gems" gives gemsendure.txt in the data path.
            persistor.statePath = Path.Combine(persistentDataPath, persistor.bucket + "endure.txt");
            persistor.resolveCallback = resolveCallback;
            persistor.onLoaded = onLoaded;
            persistor.logger = logger;
            return persistor;
        }

        public void save(Account account, T data, Action<EndureResponseStatus> callback)
        {
            post(account, data, false, callback);
        }

        /** Saves over whatever the server holds, without resolving. */
        public void forceSave(Account account, T data, Action<EndureResponseStatus> callback)
        {
            post(account, data, true, callback);
        }

        /** Asks for the account's data of this bucket; what the server holds goes to onLoaded. */
        public void load(Account account)
        {
            State current = stateFor(account);
            LoadExecutable request = new LoadExecutable { accounts = new[] { account.Id }, bucket = bucket, v = current.v };
            poster.UploadString(url, JsonConvert.SerializeObject(request), response =>
            {
                LoadResponse<JToken>[] results = parse<LoadResponse<JToken>[]>(response);
                // An empty or unparseable answer is only logged, and onLoaded is not called.
                if (results == null)
                {
                    logger.Error("load of " + bucket + " failed");
                    return;
                }
                foreach (LoadResponse<JToken> result in results)
                {
                    // Only entries for this account whose dto is a JSON object are taken; the kept
                    // revision is not changed here.
                    if (result.account == account.Id && result.dto != null && result.dto.Type == JTokenType.Object)
                    {
                        current.last = result.dto;
                        writeState();
                        onLoaded(fromToken(result.dto));
                    }
                }
            });
        }

        private void post(Account account, T data, bool force, Action<EndureResponseStatus> callback)
        {
            State current = stateFor(account);
            // Unity's serializer writes T, and the result is kept as a token, so the same dto is
            // sent and, on success, stored as the last save.
            JToken dto = parse<JToken>(JsonUtility.ToJson(data));
            JObject request = new JObject
            {
                { "execute", "save" }, { "account", account.Id }, { "accountType", account.AccountType }, { "token", account.Token },
                { "bucket", bucket }, { "v", current.v }, { "force", force }, { "dto", dto }
            };
            poster.UploadString(url, request.ToString(Formatting.None), response =>
            {
                JObject answer = parse<JObject>(response);
                // Anything but a known status name, including a missing or unparseable answer,
                // counts as ServerError.
                EndureResponseStatus status = EndureResponseStatus.ServerError;
                if (answer == null || !Enum.TryParse((string)answer["status"], out status))
                {
                    status = EndureResponseStatus.ServerError;
                }
                else if (status == EndureResponseStatus.Success)
                {
                    current.v = (int)answer["v"];
                    current.last = dto;
                    writeState();
                }
                else if (status == EndureResponseStatus.NeedsResolve)
                {
                    // The server's revision is taken before the resolved data is posted again, so
                    // that post is based on it; the callback is left to that post, so it hears
                    // only the last round's status.
                    current.v = (int)answer["v"];
                    T resolved = resolveCallback(fromToken(current.last), data, fromToken(answer["dto"]));
                    onLoaded(resolved);
                    post(account, resolved, false, callback);
                    return;
                }
                logger.Info("save of " + bucket + ": " + status);
                callback(status);
            });
        }

        private State stateFor(Account account)
        {
            // The file is read only while nothing is in memory; a file that fails to parse counts
            // as absent.
            if (state == null && File.Exists(statePath))
            {
                state = parse<State>(File.ReadAllText(statePath));
            }
            // Another account's state is replaced by a fresh one at revision 0 with no last save,
            // and the file is overwritten at the next successful save or load.
            if (state == null || state.account != account.Id)
            {
                state = new State { account = account.Id };
            }
            return state;
        }

        private void writeState()
        {
            File.WriteAllText(statePath, JsonConvert.SerializeObject(state));
        }

        private static T fromToken(JToken dto)
        {
            // Null or a non-object token gives a default T, as on a first conflict when no last
            // save is kept.
            return dto == null || dto.Type != JTokenType.Object ? new T() : JsonUtility.FromJson<T>(dto.ToString(Formatting.None));
        }

        private static TResult parse<TResult>(string text) where TResult : class
        {
            try
            {
                // Null, empty or malformed JSON all give null instead of throwing.
                return string.IsNullOrEmpty(text) ? null : JsonConvert.DeserializeObject<TResult>(text, settings);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
