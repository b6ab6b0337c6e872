namespace Obsaro.Entities
{
    using System;
    using NBear.Common;

    /// <summary>
    /// Represents a collection of fav objects.
	/// </summary>
	[Serializable]
    public class favArrayList : EntityArrayList<fav>
    {  
    }
}
