// Stand-in for the scene transition package (Transitioner): no transition is drawn.
// Transitioner.Instance.TransitionToScene loads the scene through SceneManager.LoadScene.
// A transition order (a TransitionOrderBase such as the game's TransitionOrderTeeth) splits a grid
// of blocks into the groups that would cover the screen one after another: Setup builds the grid
// of rows x columns blocks, runs the order's OnSetup and returns the groups it added. The game's
// own files declare the enums (TransitionDirection, TransitionType, TransitionStartCorner,
// TransitionStartSide).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Transitioner : MonoBehaviour
{
    static Transitioner s_Instance;

    /// <summary> The transitioner of the loaded scenes; one is made (and kept across loads) if there is none. </summary>
    public static Transitioner Instance
    {
        get
        {
            if (s_Instance == null) { s_Instance = FindObjectOfType<Transitioner>(); }
            if (s_Instance == null)
            {
                var go = new GameObject("Transitioner");
                DontDestroyOnLoad(go);
                s_Instance = go.AddComponent<Transitioner>();
            }
            return s_Instance;
        }
    }

    void Awake()
    {
        if (s_Instance == null) { s_Instance = this; }
    }

    public void TransitionToScene(string sceneName)
    {
        Debug.Log("[Transitioner] TransitionToScene " + sceneName);
        SceneManager.LoadScene(sceneName);
    }
}

/// <summary> One block of the transition grid. </summary>
public class TransitionBlock
{
    public TransitionBlock(int row, int column)
    {
        Row = row;
        Column = column;
    }

    public int Row { get; private set; }
    public int Column { get; private set; }

    public override string ToString() { return "[" + Row + "," + Column + "]"; }
}

/// <summary> Decides in which groups, and in which order, the blocks of the grid move. </summary>
public abstract class TransitionOrderBase : MonoBehaviour
{
    protected int _rows;
    protected int _columns;
    protected TransitionBlock[,] _transitionBlocks;
    readonly List<List<TransitionBlock>> m_Groups = new List<List<TransitionBlock>>();

    /// <summary> Builds a grid of rows x columns blocks and returns the groups that OnSetup orders them in. </summary>
    public List<List<TransitionBlock>> Setup(int rows, int columns)
    {
        _rows = rows;
        _columns = columns;
        _transitionBlocks = new TransitionBlock[rows, columns];
        for (int r = 0; r < rows; r++)
        {
            for (int c = 0; c < columns; c++) { _transitionBlocks[r, c] = new TransitionBlock(r, c); }
        }
        m_Groups.Clear();
        OnSetup();
        return new List<List<TransitionBlock>>(m_Groups);
    }

    public abstract void OnSetup();

    /// <summary> Adds the next group of blocks, which move together. </summary>
    protected void AddTransitionBlocks(List<TransitionBlock> blocks)
    {
        m_Groups.Add(new List<TransitionBlock>(blocks));
    }
}

public static class TransitionEnumRandomizer
{
    /// <summary> Replaces Random with Horizontal or Vertical, chosen by UnityEngine.Random. </summary>
    public static void SetIfRandomTransitionDirection(ref TransitionDirection direction)
    {
        if (direction == TransitionDirection.Random)
        {
            direction = Random.Range(0, 2) == 0 ? TransitionDirection.Horizontal : TransitionDirection.Vertical;
        }
    }
}
