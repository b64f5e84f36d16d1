using UnityEngine;

public class Environment_GainMaxHealth : Environment
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Raises the player's maximum health by one each time the environment ends.
    /// </summary>
    public override void EndWork()
    {
        GameSceneManager.instance.player.healthMax++;
    }
}
