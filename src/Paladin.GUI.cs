using System;
using UnityEngine;

namespace Paladin.GUI
{
	/// <summary>
	/// A button drawn with a GUITexture: its screen rectangle is the texture's pixelInset and its
	/// state shows as the texture colour (see Paladin.Util.Utility.onButton*_check).
	/// </summary>
	public class CustomButton
	{
		public GUITexture texture;

		public CustomButton(GUITexture _texture)
		{
			texture = _texture;
		}

		/// <summary>A hidden (disabled) button takes no touches.</summary>
		public virtual bool Contains(Vector2 screenPosition)
		{
			return texture != null && texture.enabled && texture.pixelInset.Contains(screenPosition);
		}

		public virtual void setColor(Color color)
		{
			if (texture != null)
			{
				texture.color = color;
			}
		}
	}
}
