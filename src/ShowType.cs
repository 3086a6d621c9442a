using UnityEngine;

public enum ShowType
{
    //top,三个按钮靠左显示，（图标在左边， 点图标效果分割 25%
    Left = 0,

    //top,三个按钮MiddleeShow，    
    Middle ,

    //top,三个按钮靠左显示，图标靠右边（默认）
    Right
}
