using UnityEngine;

namespace tk2dRuntime
{
	/// <summary>
	/// Lightweight interface to allow us to call ForceBuild on Unity textmeshes, 
	/// though in a very controlled way. This is due to issue where one SpriteCollection is being built 
	/// which uses a font which depends on another SpriteCollection.
	/// </summary>
	public interface ISpriteCollectionForceBuild
	{
	    /// <summary>
	    /// Reports whether this object depends on the given collection, so only dependents are
	    /// rebuilt.
	    /// </summary>
	    bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
        void ForceBuild();
	}
}
