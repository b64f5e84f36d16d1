/*
 * A MonoBehaviour component whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class EnemyNameEnumGenerated : MonoBehaviour
{
    public EnemyNameEnumGenerated()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
