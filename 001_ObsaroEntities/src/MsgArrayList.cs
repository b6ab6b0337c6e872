namespace Obsaro.Entities
{
    using System;
    using NBear.Common;

    /// <summary>
    /// Represents a collection of Msg objects.
	/// </summary>
	[Serializable]
    public class MsgArrayList : EntityArrayList<Msg>
    {  
    }
}
