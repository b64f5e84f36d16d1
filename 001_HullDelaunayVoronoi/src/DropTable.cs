using UnityEngine;

// Inspector에 Drop Table을 보여주기 위해 Serializable 특성 표시
[System.Serializable]

public struct DropTable
{
    // 이름은 이 데이터가 담고 있는 내용 기반으로 결정.
    public int attachmentIndex;
    /// <summary>
    /// Drop chance for the attachment with this index.
    /// </summary>
    public float proc;

    public DropTable(int _attachmentIndex, float _proc)
    {
        attachmentIndex = _attachmentIndex;
        proc = _proc;
    }
}
