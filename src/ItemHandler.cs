/*
 * Controls a pickup item that destroys itself, or its parent if it has one, after lifeTime
 * seconds. During its last animationTime seconds it pulses its material color between gray and
 * red. setHit hands out the item type only on the first call.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemHandler : MonoBehaviour
{
	public float lifeTime = 10f;

	public float animationTime = 2f;

	public DropItem itemType;

	public int money;

	private float lifeCount;

	private Material thisMaterial;

	private bool isHit;

	private Color _currentColor = Color.gray;

	private Color _downColor = Color.gray;

	private Color _upColor = Color.red;

	private float _downBound = 0.6f;

	private float _upBound = 0.9f;

	private float _timeRate = 3f;

	private bool gotoUp = true;

	public virtual void Start()
	{
		// Reading renderer.material gives this object its own material instance, so the color
		// pulse does not change other items that share the material.
		thisMaterial = renderer.material;
	}

	public virtual void Update()
	{
		lifeCount += Time.deltaTime;
		if (lifeCount >= lifeTime)
		{
			if (transform.parent != null)
			{
				UnityEngine.Object.Destroy(transform.parent.gameObject);
			}
			else
			{
				UnityEngine.Object.Destroy(gameObject);
			}
			return;
		}
		// The pulse runs only near the end of the item's life. For example, with lifeTime 10 and
		// animationTime 2, blinking starts once lifeCount passes 8.
		if (lifeTime - lifeCount >= animationTime)
		{
			return;
		}
		if (gotoUp)
		{
			// Color.gray has red 0.5, below the 0.6 bound, so the first blinking frame flips
			// gotoUp to false. After that the color eases toward red until red passes 0.9, then
			// back toward gray.
			_currentColor = Color.Lerp(_currentColor, _downColor, Time.deltaTime * _timeRate);
			if (_currentColor.r < _downBound)
			{
				gotoUp = false;
			}
		}
		else
		{
			_currentColor = Color.Lerp(_currentColor, _upColor, Time.deltaTime * _timeRate);
			if (_currentColor.r > _upBound)
			{
				gotoUp = true;
			}
		}
		thisMaterial.color = _currentColor;
	}

	public virtual DropItem setHit()
	{
		if (!isHit)
		{
			isHit = true;
			return itemType;
		}
		// Every call after the first returns -1 cast to DropItem, so a second hit yields no item
		// type.
		return (DropItem)(-1);
	}

	public virtual void SetMoney(int set_money)
	{
		money = set_money;
	}

	public virtual int GetMoney()
	{
		return money;
	}
}
