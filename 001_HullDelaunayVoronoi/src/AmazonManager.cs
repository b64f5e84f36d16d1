using System;
using UnityEngine;
using UnityEngine.UI;

using Amazon;
using Amazon.CognitoIdentity;
using Amazon.CognitoSync.SyncManager;
using Amazon.Runtime;
using Amazon.DynamoDBv2;
using Amazon.DynamoDBv2.DocumentModel;
using Amazon.DynamoDBv2.DataModel;

/// <summary>
/// Unlocks a full version by pairing a Steam ID with a password in a DynamoDB table, and remembers
/// the unlock per player in a Cognito Sync dataset. Only one instance is kept.
/// </summary>
public class AmazonManager : MonoBehaviour {

    #region TestField
    public bool isAndroid;
    public Text text_ID;
    public GameObject inputField_ID;
    public Text text_InputID;

    public Text text_Password;
    public GameObject inputField_Password;
    public Text text_InputPassword;
    public Text text_Status;

    public GameObject button_Save;
    public GameObject button_Check;
    #endregion

    #region Variables
    public string id;
    public string password;

    /// <summary>
    /// Holds the "Verified" flag. UISetting reads it and ToDB_SetUsed writes it.
    /// </summary>
    public Dataset playerInfoDataset;
    private CognitoSyncManager syncManager;
    private CognitoAWSCredentials credentials;
    private AmazonCognitoIdentityClient cogClient;
    private AmazonDynamoDBClient dbClient;
    private DynamoDBContext dbContext;

    public static AmazonManager instance;
    #endregion

    #region Unity Cycle Function
    /// <summary>
    /// The first instance becomes the singleton. A later copy destroys its own GameObject and
    /// returns before any AWS setup, so credentials and the dataset are only built once.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        // The AWS SDK's Unity initializer is attached here, before any Cognito or DynamoDB client
        // is created.
        UnityInitializer.AttachToGameObject(gameObject);

        AWSConfigs.LoggingConfig.LogTo = LoggingOptions.UnityLogger;
        AWSConfigs.HttpClient = AWSConfigs.HttpClientOption.UnityWebRequest;
        credentials = new CognitoAWSCredentials("ap-northeast-2:00000000-0000-0000-0000-000000000000", RegionEndpoint.APNortheast2);
        credentials.IdentityChangedEvent += delegate (object sender, CognitoAWSCredentials.IdentityChangedArgs e) { };
        
        syncManager = new CognitoSyncManager(credentials, RegionEndpoint.APNortheast2);
        // The dataset is opened, or created on first run, under the name "playerInfo". It is then
        // synchronized at once so that a "Verified" value saved on another session can be read.
        playerInfoDataset = syncManager.OpenOrCreateDataset("playerInfo");

        CognitoSync();
    }

    private void Start()
    {
        // This overrides the inspector value, so the UI built from Start always takes the Android
        // branch.
        isAndroid = true;
        UISetting();
    }

    private void Update()
    {
        // A debug key that logs the stored "Verified" value and its record's sync count.
        if ( Input.GetKeyDown(KeyCode.K) )
        {
            Debug.Log(playerInfoDataset.Get("Verified"));
            Debug.Log(playerInfoDataset.GetRecord("Verified").SyncCount);
        }
    }
    #endregion

    #region Functions
    /// <summary>
    /// Copies the UI references from MainSceneManager on every call, so MainSceneManager.instance
    /// must exist first. Other methods call it again after a database write to redraw the controls.
    /// </summary>
    public void UISetting()
    {
        button_Check = MainSceneManager.instance.amazonInfo.button_Check;
        button_Save = MainSceneManager.instance.amazonInfo.button_Save;
        inputField_ID = MainSceneManager.instance.amazonInfo.inputField_ID;
        inputField_Password = MainSceneManager.instance.amazonInfo.inputField_Password;
        text_ID = MainSceneManager.instance.amazonInfo.text_ID;
        text_InputID = MainSceneManager.instance.amazonInfo.text_InputID;
        text_InputPassword = MainSceneManager.instance.amazonInfo.text_InputPassword;
        text_Password = MainSceneManager.instance.amazonInfo.text_Password;
        text_Status = MainSceneManager.instance.amazonInfo.text_Status;

        if (isAndroid)
        {
            text_ID.gameObject.SetActive(false);
            inputField_ID.SetActive(true);
            button_Save.SetActive(false);
            button_Check.SetActive(true);

            // This is a plain string compare. Any value other than "True" keeps the Check button
            // visible and the status text unchanged.
            if ( instance.playerInfoDataset.Get("Verified") == "True" )
                {
                text_Status.text = "Full Version";
                button_Check.SetActive(false);
            }
        }
        else
        {
            text_ID.text = SteamManager.GetSteamID;
            button_Check.SetActive(false);

            // A password already saved locally is shown as read-only text and the Save button is
            // hidden. Otherwise the input field and Save button are offered.
            if ( !string.IsNullOrEmpty(SaveLoadManager.instance.steamPassword) )
            {
                text_Password.gameObject.SetActive(true);
                inputField_Password.gameObject.SetActive(false);
                text_Password.text = SaveLoadManager.instance.steamPassword;
                button_Save.SetActive(false);
            }
            else
            {
                text_Password.gameObject.SetActive(false);
                inputField_Password.gameObject.SetActive(true);
                button_Save.SetActive(true);
            }
        }
    }

    public void CognitoSync()
    {
        // Syncs now, and also registers to sync again when network connectivity returns.
        playerInfoDataset.SynchronizeAsync();
        playerInfoDataset.SynchronizeOnConnectivity();
    }

    public void Button_MakeID()
    {
        // A new client and context are built on each call, replacing the ones in the fields.
        dbClient = new AmazonDynamoDBClient(credentials, RegionEndpoint.APNortheast2);
        dbContext = new DynamoDBContext(dbClient);

        // Looks up the current Steam ID. A failed call shows "Network Error", and no record leads
        // to ToDB_AddID. A record with IsUsed 1 shows "Already Used". A record with any other
        // IsUsed value leaves the status unchanged.
        dbContext.LoadAsync<SteamTableClass>(SteamManager.GetSteamID, (result) =>
        {
            if (result.Exception != null)
            {
                text_Status.text = "Network Error";
                Debug.Log("Exception");
            }
            else if (result.Result == null)
            {
                ToDB_AddID();
            }
            else if (result.Result.IsUsed == 1)
            {
                text_Status.text = "Already Used";
                Debug.Log("Already Used");
            }
        });

    }

    public void ToDB_AddID()
    {
        dbClient = new AmazonDynamoDBClient(credentials, RegionEndpoint.APNortheast2);
        dbContext = new DynamoDBContext(dbClient);

        SteamTableClass steamTable = new SteamTableClass();

        // The password comes from the input field's text at the moment of the call. IsUsed is left
        // at its default.
        password = text_InputPassword.text;
        steamTable.SteamID = SteamManager.GetSteamID;
        steamTable.Password = password;

        dbContext.SaveAsync(steamTable, (result) =>
        {
            if (result.Exception == null)
            {
                text_Status.text = "Add ID Done";
                Debug.Log("ToDB_AddID Done");
                // Saving the password locally makes the following UISetting call, on the
                // non-Android branch, hide the input and Save button. If the save fails, nothing
                // is stored or redrawn.
                SaveLoadManager.instance.SetPassword_Steam(steamTable.Password);
                UISetting();
            }
        });
    }

    public void FromDB_CheckPassword()
    {
        dbClient = new AmazonDynamoDBClient(credentials, RegionEndpoint.APNortheast2);
        dbContext = new DynamoDBContext(dbClient);

        // The typed values are kept in fields so the asynchronous callback below can compare
        // against them.
        id = text_InputID.text;
        password = text_InputPassword.text;

        dbContext.LoadAsync<SteamTableClass>(id, (result) =>
        {
            // A missing record gives the same "Wrong Password" message as a mismatch.
            if (result.Result == null)
            {
                text_Status.text = "Wrong Password";
                Debug.Log("Wrong Password");
                return;
            }

            // Example: a record with Password "abc" and IsUsed 0 goes to ToDB_SetUsed for input
            // "abc" and shows "Wrong Password" for "abd". Once IsUsed is nonzero, any password
            // shows "Already Used".
            if (result.Result.Password == password && result.Result.IsUsed == 0)
            {
                ToDB_SetUsed(id, password);
            }
            else if (result.Result.IsUsed == 0)
            {
                text_Status.text = "Wrong Password";
                Debug.Log("Wrong Password");
            }
            else
            {
                text_Status.text = "Already Used";
                Debug.Log("Wrong Password");
            }
        });
    }

    public void ToDB_SetUsed(string _id, string _password)
    {
        dbClient = new AmazonDynamoDBClient(credentials, RegionEndpoint.APNortheast2);
        dbContext = new DynamoDBContext(dbClient);

        SteamTableClass CheckPassword = new SteamTableClass();
        CheckPassword.SteamID = _id;
        CheckPassword.Password = _password;
        // The record keyed by _id is written back with IsUsed 1, so a later check of this ID
        // reports "Already Used".
        CheckPassword.IsUsed = 1;

        dbContext.SaveAsync(CheckPassword, (resultt) =>
        {
            if (resultt.Exception == null)
            {
                // The unlock is recorded locally and then synced, so UISetting hides the Check
                // button and shows "Full Version" on later runs as well.
                playerInfoDataset.Put("Verified", "True");
                CognitoSync();
                text_Status.text = "Full Version";
                Debug.Log("FromDB_CheckPassword Done");
                UISetting();
            }
        });
    }
    #endregion
}
