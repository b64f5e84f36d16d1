// Stand-in for the AWS Mobile SDK for Unity (legacy callback API: Cognito credentials, Cognito Sync,
// DynamoDB object persistence); the SDK and the AWS cloud are not available here.
// - The initializer, configs, region and credentials only keep what they are given.
// - A Cognito Sync dataset keeps its records on the device in a text file, as the real client caches
//   them: $COGNITO_DATASET_DIR/<datasetName>.txt, else "<user home>/.local/share/unity-standin/cognito/".
//   Put stores locally; Get reads back; SyncCount stays 0, as no sync ever happens: syncing does
//   nothing, local data is kept.
// - DynamoDB (the link-code table SS_SteamTable is a licence server) always refuses: LoadAsync and
//   SaveAsync answer at once through their callbacks with an AmazonServiceException and no result.
using System;
using System.Collections.Generic;
using System.IO;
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
        internal readonly string value;

        internal Record(string value)
        {
            this.value = value;
        }

        // No sync ever reaches the cloud here, so every record stays at sync count 0.
        public long SyncCount
        {
            get { return 0; }
        }
    }

    public class Dataset
    {
        private readonly string path;
        private readonly Dictionary<string, Record> records = new Dictionary<string, Record>();

        internal Dataset(string name)
        {
            path = Path.Combine(TextRecords.PathFor("COGNITO_DATASET_DIR", "cognito"), name + ".txt");
            foreach (string[] record in TextRecords.Read(path, 2))
            {
                records[record[0]] = new Record(record[1]);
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
            return records.TryGetValue(key, out record) ? record : new Record(null);
        }

        // Stores locally; a null value removes the key.
        public void Put(string key, string value)
        {
            if (value == null)
            {
                records.Remove(key);
            }
            else
            {
                records[key] = new Record(value);
            }
            List<string[]> lines = new List<string[]>();
            foreach (KeyValuePair<string, Record> pair in records)
            {
                lines.Add(new[] { pair.Key, pair.Value.value });
            }
            TextRecords.Write(path, lines);
        }

        public void SynchronizeAsync()
        {
        }

        public void SynchronizeOnConnectivity()
        {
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
