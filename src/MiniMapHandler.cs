/*
 * Keeps an on-screen indicator pointing at one enemy while that enemy is outside the camera view.
 * On each LateUpdate during gameplay, the enemy is projected to screen space; if it is visible the
 * indicator is hidden. Otherwise, the angle from the screen centre picks the screen edge the enemy
 * lies beyond. intersect then finds where the line from the centre to the enemy crosses that edge.
 * That point, divided by the screen size, becomes the indicator's position. The centre is cached
 * in Start, so a later resolution change is not seen.
 */
using UnityEngine;
using System;
using System.Collections;

public class MiniMapHandler : MonoBehaviour
{
	public GameObject mg_Player;
	
	public GameObject mg_Enemy;
	public GameObject mg_EnemyIndicator;
	
	/// <summary>
	/// Screen centre in pixels, set once in Start.
	/// </summary>
	Vector2 v_centerPos;
	
	/// <summary>
	/// Filled only by CheckforTotalEnemies, with clones of the indicator.
	/// </summary>
	ArrayList _arrEnemyIndicator;

		
	// Use this for initialization
	void Start () 
	{
		v_centerPos = new Vector2(Screen.width / 2f, Screen.height / 2f);

		if(mg_Player == null)
		{
			// Falls back to a lookup by name when no player is assigned in the inspector.
			mg_Player = GameObject.Find("MainCharacter");
		}
	}
	

	/// <summary>
	/// Runs after every Update of the frame, so the enemy's position for this frame is the one
	/// projected.
	/// </summary>
	void LateUpdate()
	{	
		
		if(StaticVariables.mGameState == e_GAME_UI_STATE.GamePlay)
		{
			updateEnemyPosition();
		}
	}
	
	void updateEnemyPosition()
	{
		// Get teh world to screen point for enemy object
		Vector3 enemyPos = Camera.main.WorldToScreenPoint(mg_Enemy.transform.position);
		
		// Check for enemy sorroundings, & hide and show the indicators based on visibility in screen
		if(isOnScreen(enemyPos) == true)
		{
			// Hide teh indicator if it active in hierarchy
			if(mg_EnemyIndicator.activeInHierarchy)
			{
				// Hide the enemy indicator
				mg_EnemyIndicator.SetActive(false);
			}
		}
		else
		{
			if(!mg_EnemyIndicator.activeInHierarchy)
			{
				// Show the enemy Indicator
				mg_EnemyIndicator.SetActive(true);
			}
			// Inside this condition, indicator is visible
			float angle = Mathf.Atan2(enemyPos.y- v_centerPos.y , enemyPos.x -v_centerPos.x) *180f/Mathf.PI;
			
			// Atan2 returns -180..180 degrees; negative values are shifted so the angle runs
			// 0..360, counter-clockwise from the right.
			if(angle<0) 
				angle += 360;
			
			float aspectRatio;
			// Long side divided by short side, so the ratio is always at least 1.
			if(Screen.width > Screen.height)
			{
				aspectRatio = (float)Screen.width/Screen.height; 
			}
			else
			{
				aspectRatio = (float)Screen.height/Screen.width;
			}
			
			// Example at 1920x1080: the ratio is about 1.78, edgevalue about 129.6, and a quarter
			// of it about 32.4. So angles below 32.4 pick right, up to 147.6 top, up to 212.4 left
			// and up to 327.6 bottom.
			float edgevalue = 360f/(aspectRatio+1f);
			
			// The default of right also covers angles from 360 - edgevalue/4 up to 360, which none
			// of the branches below match.
			int edgepoint = 0;
			
			if(angle < edgevalue/4f)
			{
				edgepoint = 0;	//Right
			}
			else if( angle < ( 180f - edgevalue/4f ))
			{
				edgepoint = 1;	//Top
			}
			else if( angle < ( 180.0f + edgevalue/4f ))
			{
				edgepoint = 2;	//left
			}
			else if( angle < ( 360.0f - edgevalue/4f ))
			{
				edgepoint = 3;	//down
			}
			
			Vector3 SetIndicatorpos = intersect(edgepoint, v_centerPos, enemyPos);
			
			//calculating sitemap indicator pos
			SetIndicatorpos.x /= Screen.width;
			// Together with the x division above, this scales the pixel point on the edge to 0..1
			// per axis before it is assigned as the indicator's world position.
			SetIndicatorpos.y /= Screen.height;

			mg_EnemyIndicator.transform.position = SetIndicatorpos;	
		}
	}
	
	bool isOnScreen(Vector3 inputPos)
	{
		// A z below 0 means the point is behind the camera, which counts as off screen even when x
		// and y fall inside.
		if(inputPos.x > Screen.width ||
		   inputPos.x < 0 ||
		   inputPos.y < 0 ||
		   inputPos.y > Screen.height ||
		   inputPos.z < 0)
		{
			return false;
		}
		else
		{
			return true;	
		}
	}
	
	/// <summary>
	/// Solves two lines of the form A*x + B*y = C by Cramer's rule. Table row 0 is -H*x = -W*H, so
	/// x = W, the right edge; row 1 is -W*y = -W*H, so y = H, the top. Row 2 is H*x = 0, so x = 0,
	/// the left edge; row 3 is W*y = 0, so y = 0, the bottom. The second line runs through the
	/// centre and the enemy's screen point.
	/// </summary>
	Vector3 intersect(int edgepoint,Vector3 line2point1,Vector3 line2point2)
	{
	    float[] a = {-Screen.height, 0, Screen.height, 0};
	    float[] b = {0, -Screen.width, 0 , Screen.width};
	    float[] c = {-Screen.width*Screen.height , -Screen.width*Screen.height, 0, 0 };
	        
	    
	    float lineA = line2point2.y-line2point1.y;      //dY
	    float lineB = line2point1.x-line2point2.x;      //dX
	    float lineC = lineA * line2point1.x + lineB * line2point1.y;//The dot - 'ness'
	        
	    // Example for the right edge at 1920x1080, centre (960,540), enemy (2400,540): lineA 0,
	    // lineB -1440, lineC -777600, determinant 1555200. This gives x = 1920 and y = 540.
	    float determinant = a[edgepoint] * lineB - lineA * b[edgepoint];      //The zero  - 'ness'
	        
	        //1 = Top, 2 = Left, 3 = Bottom
	    	return ( new Vector3( (lineB * c[edgepoint] - b[edgepoint]*lineC ) / determinant ,(a[edgepoint] * lineC - lineA * c[edgepoint] ) / determinant ,0 ) );
	}
	
	void UpdateMinimapPositionBasedOnDistanceBetweenEnemyAndPlayer()
	{		
	}
	
	
	/// <summary>
	/// Grows the pool of indicator clones to at least iTotalEnemies and never shrinks it; a count
	/// at or below the current size changes nothing. Each clone is placed at local (0,0,1).
	/// </summary>
	void CheckforTotalEnemies(int iTotalEnemies)
	{
		if(_arrEnemyIndicator == null)
		{
			_arrEnemyIndicator = new ArrayList();
			for(int i=0; i<iTotalEnemies; i++)
			{
				GameObject m_enemyInd;
				m_enemyInd = GameObject.Instantiate(mg_EnemyIndicator);
				m_enemyInd.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
				_arrEnemyIndicator.Add(m_enemyInd);
			}
			
		}
		else if(iTotalEnemies > _arrEnemyIndicator.Count)
		{
			int difference = (iTotalEnemies - _arrEnemyIndicator.Count);
			for(int i=0; i<difference; i++)
			{
				GameObject m_enemyInd;
				m_enemyInd = GameObject.Instantiate(mg_EnemyIndicator);
				m_enemyInd.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
				_arrEnemyIndicator.Add(m_enemyInd);
			}
		}
		else
		{
			
		}
	}
}
