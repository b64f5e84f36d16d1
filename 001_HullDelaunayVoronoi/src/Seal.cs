using UnityEngine;

/// <summary>
/// Base for card-pack seals. Subclasses change the pack in Work and undo it in DestroyWork.
/// </summary>
public class Seal : MonoBehaviour
{
    public int index;
    public int nameIndex;
    public int descriptionIndex;

    public CardPack cardPack;

    public Sprite sprite;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Setting()
    {
        // Takes the number after the first '_' in the object name, so "Seal_3" gives 3. A name
        // with no '_' throws.
        index = int.Parse(gameObject.name.Split(new char[] { '_', '_' })[1]);
    }

    public virtual void Work()
    {

    }

    public virtual void DestroyWork()
    {

    }
}
