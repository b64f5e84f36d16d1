// Stand-in for the AWS Mobile SDK for Unity (legacy callback API: Cognito credentials, Cognito Sync,
// DynamoDB object persistence); the SDK and the AWS cloud are not available here.
// - The initializer, configs, region and credentials only keep what they are given.
// - A Cognito Sync dataset keeps its records on the device in a text file, as the real client caches
//   them: $COGNITO_DATASET_DIR/<datasetName>.txt, else "<user home>/.local/share/unity-standin/cognito/".
//   Put stores locally and bumps the record's local count; Get reads back; SyncCount is the count of
//   the last sync, which never happens: syncing does nothing, local data is kept.
// - DynamoDB (the link-code table SS_SteamTable is a licence server) always refuses: LoadAsync and
//   SaveAsync answer at once through their callbacks with an AmazonServiceException and no result.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Amazon
{
    public class UnityInitializer : MonoBehaviour
    {
        private static GameObject attachedTo;

        public static void AttachToGameObject(GameObject gameObject)
        {
            attachedTo = gameObject;
        }
    }

    public enum LoggingOptions
    {
        UnityLogger
    }

    public class LoggingConfig
    {
        public LoggingOptions LogTo { get; set; }
    }

    public static class AWSConfigs
    {
        public enum HttpClientOption
        {
            UnityWebRequest
        }

        public static LoggingConfig LoggingConfig { get; } = new LoggingConfig();

        public static HttpClientOption HttpClient { get; set; }
    }

    public sealed class RegionEndpoint
    {
        public static readonly RegionEndpoint APNortheast2 = new RegionEndpoint("ap-northeast-2");

        private readonly string systemName;

        private RegionEndpoint(string systemName)
        {
            this.systemName = systemName;
        }

        public override string ToString()
        {
            return systemName;
        }
    }
}

namespace Amazon.Runtime
{
    public abstract class AWSCredentials
    {
    }

    // The error a service call reports when it cannot be served.
    public class AmazonServiceException : Exception
    {
        public AmazonServiceException(string message) : base(message)
        {
        }
    }
}

namespace Amazon.CognitoIdentity
{
    public class AmazonCognitoIdentityClient
    {
    }

    public class CognitoAWSCredentials : Amazon.Runtime.AWSCredentials
    {
        public class IdentityChangedArgs : EventArgs
        {
        }

        private readonly string identityPoolId;
        private readonly RegionEndpoint region;

        public CognitoAWSCredentials(string identityPoolId, RegionEndpoint region)
        {
            this.identityPoolId = identityPoolId;
            this.region = region;
        }

        // Never raised: without the service the identity never changes.
        public event EventHandler<IdentityChangedArgs> IdentityChangedEvent;
    }
}

namespace Amazon.CognitoSync
{
    // Nothing of this namespace is called; the placeholder lets `using Amazon.CognitoSync;` resolve.
    public static class ImportedNamespacePlaceholder
    {
    }
}

namespace Amazon.CognitoSync.SyncManager
{
    public class CognitoSyncManager
    {
        private readonly Amazon.CognitoIdentity.CognitoAWSCredentials credentials;
        private readonly RegionEndpoint endpoint;

        public CognitoSyncManager(Amazon.CognitoIdentity.CognitoAWSCredentials cognitoCredentials, RegionEndpoint endpoint)
        {
            credentials = cognitoCredentials;
            this.endpoint = endpoint;
        }

        public Dataset OpenOrCreateDataset(string datasetName)
        {
            return new Dataset(datasetName);
        }
    }

    public class Record
    {
        internal string value;
        internal long localCount;

        internal Record(string value, long syncCount, long localCount)
        {
            this.value = value;
            SyncCount = syncCount;
            this.localCount = localCount;
        }

        public long SyncCount { get; }
    }

    public class Dataset
    {
        private readonly string path;
        private readonly Dictionary<string, Record> records = new Dictionary<string, Record>();

        internal Dataset(string name)
        {
            string folder = System.Environment.GetEnvironmentVariable("COGNITO_DATASET_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                string home = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                folder = Path.Combine(home, ".local", "share", "unity-standin", "cognito");
            }
            path = Path.Combine(folder, name + ".txt");
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                // <key> \t <sync count> \t <local count> \t <value>
                string[] parts = line.Split('\t');
                long syncCount, localCount;
                if (parts.Length == 4 && long.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out syncCount)
                    && long.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out localCount))
                {
                    records[Unescape(parts[0])] = new Record(Unescape(parts[3]), syncCount, localCount);
                }
            }
        }

        // The value put last, or null when the key has none.
        public string Get(string key)
        {
            Record record;
            return records.TryGetValue(key, out record) ? record.value : null;
        }

        // A key with no value reads as an empty record (no value, sync count 0).
        public Record GetRecord(string key)
        {
            Record record;
            return records.TryGetValue(key, out record) ? record : new Record(null, 0, 0);
        }

        // Stores locally; a null value removes the key.
        public void Put(string key, string value)
        {
            Record old;
            records.TryGetValue(key, out old);
            if (value == null)
            {
                records.Remove(key);
            }
            else
            {
                records[key] = new Record(value, old == null ? 0 : old.SyncCount, old == null ? 1 : old.localCount + 1);
            }
            Save();
        }

        public void SynchronizeAsync()
        {
        }

        public void SynchronizeOnConnectivity()
        {
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, Record> pair in records)
            {
                text.Append(Escape(pair.Key)).Append('\t')
                    .Append(pair.Value.SyncCount.ToString(CultureInfo.InvariantCulture)).Append('\t')
                    .Append(pair.Value.localCount.ToString(CultureInfo.InvariantCulture)).Append('\t')
                    .Append(Escape(pair.Value.value)).Append('\n');
            }
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    i++;
                    c = text[i] == 't' ? '\t' : text[i] == 'n' ? '\n' : text[i] == 'r' ? '\r' : text[i];
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }
}

namespace Amazon.DynamoDBv2
{
    public delegate void AmazonDynamoDBCallback(AmazonDynamoDBResult result);

    public delegate void AmazonDynamoDBCallback<T>(AmazonDynamoDBResult<T> result);

    public class AmazonDynamoDBResult
    {
        public Exception Exception { get; internal set; }
    }

    public class AmazonDynamoDBResult<T> : AmazonDynamoDBResult
    {
        public T Result { get; internal set; }
    }

    public class AmazonDynamoDBClient
    {
        private readonly Amazon.Runtime.AWSCredentials credentials;
        private readonly RegionEndpoint region;

        public AmazonDynamoDBClient(Amazon.Runtime.AWSCredentials credentials, RegionEndpoint region)
        {
            this.credentials = credentials;
            this.region = region;
        }
    }
}

namespace Amazon.DynamoDBv2.DocumentModel
{
    // Nothing of this namespace is called; the placeholder lets `using Amazon.DynamoDBv2.DocumentModel;` resolve.
    public static class ImportedNamespacePlaceholder
    {
    }
}

namespace Amazon.DynamoDBv2.DataModel
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DynamoDBTableAttribute : Attribute
    {
        private readonly string tableName;

        public DynamoDBTableAttribute(string tableName)
        {
            this.tableName = tableName;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DynamoDBHashKeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DynamoDBPropertyAttribute : Attribute
    {
    }

    public class DynamoDBContext
    {
        private readonly AmazonDynamoDBClient client;

        public DynamoDBContext(AmazonDynamoDBClient client)
        {
            this.client = client;
        }

        public void LoadAsync<T>(object hashKey, AmazonDynamoDBCallback<T> callback)
        {
            AmazonDynamoDBResult<T> result = new AmazonDynamoDBResult<T>();
            result.Exception = Refusal("load of " + typeof(T).Name + " \"" + hashKey + "\"");
            Debug.Log(result.Exception.Message);
            if (callback != null)
            {
                callback(result);
            }
        }

        public void SaveAsync<T>(T value, AmazonDynamoDBCallback callback)
        {
            AmazonDynamoDBResult result = new AmazonDynamoDBResult();
            result.Exception = Refusal("save of " + typeof(T).Name);
            Debug.Log(result.Exception.Message);
            if (callback != null)
            {
                callback(result);
            }
        }

        private static Exception Refusal(string what)
        {
            return new Amazon.Runtime.AmazonServiceException("DynamoDB cannot be reached from here: " + what + " refused");
        }
    }
}
