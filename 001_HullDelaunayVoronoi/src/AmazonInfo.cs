/*
 * Holds references to the UI texts, input fields and buttons of an ID and password form, with
 * empty Start and Update, and a DynamoDB object-persistence model for one table.
 */
using UnityEngine;
using UnityEngine.UI;
using Amazon.DynamoDBv2.DataModel;

public class AmazonInfo : MonoBehaviour
{
    public Text text_ID;
    public GameObject inputField_ID;
    public Text text_InputID;
    public Text text_Password;
    public GameObject inputField_Password;
    public Text text_InputPassword;
    public Text text_Status;
    public GameObject button_Save;
    public GameObject button_Check;
        
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

[DynamoDBTable("SS_SteamTable")]
public class SteamTableClass
{
    /// <summary>
    /// SteamID is the hash key, so each item is read or written by that value alone.
    /// </summary>
    [DynamoDBHashKey]
    public string SteamID { get; set; }
    [DynamoDBProperty]
    public string Password { get; set; }
    [DynamoDBProperty]
    public int IsUsed { get; set; }
}
