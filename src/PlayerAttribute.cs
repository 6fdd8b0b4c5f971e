/*
 * Holds one run's player counters (armor, energy, coins, score, distance) plus flags.
 * ResetAttribute restores them when a run starts.
 */
using UnityEngine;

public class PlayerAttribute
{
    
   
	private int armor;
	private float energy;
	private int curCoin;
	private float curScore;
	private float curDistance;
	private bool colorCrystal;
	private bool revivable;
	private int multiplier;
	private float energyRecoverTime;
	public void ResetAttribute()
	{
		// Starting armor is 1 plus the upgrade bonus; assigning through the property also updates
		// the clothes.
		Armor = 1 + UpgradeItem.vitalIncrease[UpgradeItem.GetLevelById("20001")];
        energy =100;
		curCoin = 0;
		curScore = 0;
		curDistance = 0;
		energyRecoverTime = 1f;

        
        revivable = false;
		colorCrystal = false;
		multiplier = 1;
	
	}
    public void UpdateAttribute()
    {
        energyRecoverTime -= Time.deltaTime;
        if (energyRecoverTime < 0)
        {
            // Energy rises by one per second through the setter, which clamps it to 0..100.
            Energy++;
            energyRecoverTime = 1;
        }
    }
	
	public int Armor
	{
		get{return armor;}
		set{armor = value; Player.self.ChangeClothes(Mathf.Min(value,1));}
	}
    public float Energy
    {
		get{return energy;}
        set 
        {
            
            energy = Mathf.Clamp(value, 0, 100);
        }
    }
	public int CurCoin
	{
		get{return curCoin;}
		set
        {
            // Only the change is scaled. Example: with multiplier 2 and playTime 1.5, setting 10
            // coins to 11 adds 1 × 2 × 1.5 = 3 to the score and makes coins 12.
            CurScore += (value-curCoin)*multiplier*Player.self.playTime;
            curCoin += (value - curCoin) * multiplier;
          
        }
	}
	public float CurScore
	{
		get{return curScore;}
		set{curScore = value; }
	}
	public float CurDistance
	{
		get{return curDistance;}
		set{curDistance = value;}
	}
	public bool ColorCrystal
	{
		get{return colorCrystal;}
		set{colorCrystal = value;}
	}
	public bool Revivable
	{
		get{return revivable;}
		set{revivable = value;}
	}
	public int Multiplier
	{
		get{return multiplier;}
		set{multiplier = value;}
	}
	

	
	
	
}
