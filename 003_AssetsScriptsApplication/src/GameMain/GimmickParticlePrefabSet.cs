namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// Pairs a gimmick cell type with its decline and break particle prefabs.
    /// </summary>
    [System.Serializable]
    public struct GimmickParticlePrefabSet
    {
        public CellController.CellType type;
        public UnityEngine.GameObject declineEffect;
        public UnityEngine.GameObject breakEffect;
    }
}
