/// <summary>
/// The scenes in build order.
/// </summary>
public enum eSceneType
{
   Title    = 0,
   Loading     ,
   Game
}

public enum eSubGrade
{
   Normal   = 0,
   Copper      ,
   Silver      ,
   Gold
}

public enum eEffectSoundType
{
   Burning  = 0
}

[System.Serializable]
public class PlayerInfo {
   public int grade;
   public eSubGrade subGrade;
   public int currWorkCount;
}

/// <summary>
/// imgPath is a format string whose {0} takes the frame set, e.g. Character_01_{0}.
/// </summary>
[System.Serializable]
public class GradeData {
   public string imgPath;
}

[System.Serializable]
public class SubGradeData {
   public string imgPath;
}

[System.Serializable]
public class EtcData {
   /// <summary>How many LoadingTextNN keys the text table holds.</summary>
   public int loadingTextCount;
}
