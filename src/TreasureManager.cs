/*
 * Places four hidden treasures at corner anchors and reveals them as the pond amount rises past
 * set thresholds, saving which corners hold treasure for each pond. One frame after Start, Load
 * either restores the saved layout or rolls and saves a new one. A tapped treasure reports itself
 * through CurrentEvent and then fires m_event; calling EventEnd afterwards hides that treasure,
 * clears its bit and saves again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class TreasureManager : MonoBehaviour
{
	/// <summary>
	/// Prefix of the save tag; the pond name is added to it, so each pond keeps its own saved
	/// layout.
	/// </summary>
	private const string TREASURE_PASS = "TREASURE_";

	[SerializeField]
    GameObject m_prefab = null;

    [SerializeField]
    Transform m_topLeftTreasure = null;
    [SerializeField]
    Transform m_topRightTreasure = null;
    [SerializeField]
    Transform m_bottomLeftTreasure = null;
    [SerializeField]
    Transform m_bottomRightTreasure = null;

    Dictionary<TreasureArea, Treasure> m_treasures = null;

    [SerializeField]
    UnityEvent  m_event = null;
    string       m_pondName = string.Empty;

    #region EditorOpen
    /// <summary>
    /// Each area is a single bit, so a layout of several treasures fits in one value; index i in
    /// m_ActivePercent maps to area 1 &lt;&lt; i.
    /// </summary>
    [System.FlagsAttribute]
    private enum TreasureArea
    {
		None			= 0,
        TopLeft			= 0b_0001,
        TopRight		= 0b_0010,
        BottomLeft		= 0b_0100,
        BottomRight		= 0b_1000
    }
    /// <summary>
    /// Pond amount thresholds: passing 0.2 can reveal TopLeft, 0.4 TopRight, 0.6 BottomLeft and 0.8
    /// BottomRight.
    /// </summary>
    static readonly List<float> m_ActivePercent = new List<float>()
    {
		0.2f,
		0.4f,
		0.6f,
		0.8f
    };

    TreasureArea m_active = TreasureArea.None;
    TreasureArea m_currentEvent = TreasureArea.None;
    #endregion

    int m_currentIndex = 0;
    
    [SerializeField]
    [Range( 0, 100 )]
    int m_addAppearRate = 50;

    private void Start()
    {
        m_treasures = new Dictionary<TreasureArea, Treasure>();
        Treasure obj = null;
        obj = Instantiate( m_prefab, m_topLeftTreasure.position, Quaternion.identity, transform ).AddComponent<Treasure>();
        m_treasures.Add( TreasureArea.TopLeft, obj );
        obj = Instantiate( m_prefab, m_topRightTreasure.position, Quaternion.identity, transform ).AddComponent<Treasure>();
        m_treasures.Add( TreasureArea.TopRight, obj );
        obj = Instantiate( m_prefab, m_bottomLeftTreasure.position, Quaternion.identity, transform ).AddComponent<Treasure>();
        m_treasures.Add( TreasureArea.BottomLeft, obj );
        obj = Instantiate( m_prefab, m_bottomRightTreasure.position, Quaternion.identity, transform ).AddComponent<Treasure>();
        m_treasures.Add( TreasureArea.BottomRight, obj );

        foreach ( var t in m_treasures )
        {
            t.Value.Init( this );
            t.Value.SetEvent( new UnityAction( m_event.Invoke ) );
			t.Value.gameObject.SetActive( false );
        }
		StartCoroutine( DelayLoad() );
    }

	IEnumerator DelayLoad()
	{
		// Waiting one frame lets Load read the pond name after the first frame's Start calls have
		// run.
		yield return null;
		Load( PondCore.Instance.m_SetPondName );
	}

	private void Update()
    {
		AmountActive();

		//DEBUG
		if ( Input.GetKeyDown( KeyCode.Alpha9 ) )
		{
			Delete( m_pondName );
		}
	}

    private void DecideTreasureArea()
    {
        // Example: v = 2 gives 1 << 2, which is BottomLeft, and that area is always part of the
        // layout. Each other corner joins when a roll from 1 to 99 is at most m_addAppearRate, so
        // a rate of 50 gives 50 chances in 99 and a rate of 0 never adds one.
        int v = Random.Range( 0, m_treasures.Count );
        TreasureArea area = (TreasureArea)( 1 << v );
        m_active = area;
        foreach( var t in m_treasures )
        {
            if( t.Key == area )
            {
                continue;
            }
            if( Random.Range( 1, 100 ) <= m_addAppearRate )
            {
                m_active |= t.Key;
            }
        }
        Save();
    }

    void InActiveTreasure( TreasureArea _treasure )
    {
        if ( m_active.HasFlag( _treasure ) )
        {
            // HasFlag has just confirmed that the bit is set, so the XOR clears it.
            m_active ^= _treasure;
            m_treasures[_treasure].SetActive( false );
            Save();
            if( m_active == TreasureArea.None )
            {
                // Once the last treasure is taken the save is removed, so the next Load rolls a
                // new layout.
                Delete( m_pondName );
            }
        }
    }

    public void CurrentEvent( Treasure _current )
    {
        // A treasure that is not in the dictionary yields the default pair, whose key is None, and
        // EventEnd then changes nothing.
        m_currentEvent = m_treasures.Where( t => t.Value == _current ).FirstOrDefault().Key;
        Debug.Log( m_currentEvent );
    }

    public void EventEnd()
    {
        InActiveTreasure( m_currentEvent );
    }
    #region Save
    void LoadActive( TreasureArea _area )
    {
        m_active = _area;

		float v = PullOutWaterManager.Instance.GetNowPondAmount();
        for ( int i = 0; i < m_ActivePercent.Count; i++ )
        {
			// Example with an amount of 0.5: TopLeft and TopRight are shown if they are saved, the
			// loop stops at 0.6 with the index at 2, and AmountActive then waits for the amount to
			// pass 0.6. Here an amount exactly equal to a threshold counts as passed.
			if ( v < m_ActivePercent[i] )
			{
				m_currentIndex = i;
				return;
			}

            TreasureArea area = ( TreasureArea ) ( 1 << i );
            TreasureActive( _area, area );

		}
    }

    void TreasureActive( TreasureArea _area, TreasureArea _activeArea )
    {
        if ( _area == TreasureArea.None )
        {
            return;
        }
        if ( _area.HasFlag( _activeArea ) )
        {
            m_treasures[_activeArea].SetActive( true );
        }
    }

    void AmountActive()
    {
		if ( m_ActivePercent.Count <= m_currentIndex )
		{
			return;
		}
		// Nothing is revealed, and no threshold is passed, until Load has set the layout.
		if ( m_active == TreasureArea.None )
		{
			return;
		}
		// At most one threshold is handled per frame, so an amount already past several thresholds
		// reveals their treasures over successive frames.
		if ( PullOutWaterManager.Instance.GetNowPondAmount() > m_ActivePercent[m_currentIndex] )
        {
            TreasureArea area = ( TreasureArea )( 1 << m_currentIndex );
            TreasureActive( m_active, area );
            m_currentIndex++;
        }
    }

    void Save()
    {
		// The same tag string is built in Load, ExistData and Delete, and all four must match for
		// the save to be found.
		string path = "SData?tag=" + TREASURE_PASS + m_pondName + "&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD";
		ES2.Save( m_active, path );
	} 

	void Load( string _pondName )
	{
		m_pondName = _pondName;
		if( ExistData( m_pondName ) )
		{
			string path = "SData?tag=" + TREASURE_PASS + _pondName + "&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD";

			TreasureArea area = ES2.Load<TreasureArea>( path );
			LoadActive( area );
		}
		else
		{
		    DecideTreasureArea();
		}
	}

    bool ExistData( string _pondName )
    {
		string path = "SData?tag=" + TREASURE_PASS + _pondName + "&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD";

		return ES2.Exists( path );
	}

    void Delete( string _pondName )
    {
		string path = "SData?tag=" + TREASURE_PASS + _pondName + "&encrypt=true&encryptiontype=obfuscate&password=SAVE_PASSWORD";

		ES2.Delete( path );
	}
	#endregion
}
