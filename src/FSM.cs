/*
 * Runs a state machine whose states are bundles of enter, update and exit callbacks, stored in a
 * dictionary by id. Callers register states, switch with ChangeState, and call Update each tick to
 * run the current state's update callback. The previous state is kept for one-step reverting.
 */
using System.Collections.Generic;

public class FSM<StateID>
{
    public delegate void FSMStateDelegate();

    public class FSMState
    {
        public FSMStateDelegate On_Enter;
        public FSMStateDelegate On_Update;
        public FSMStateDelegate On_Exit;

        public FSMState(FSMStateDelegate onEnter, FSMStateDelegate onUpdate, FSMStateDelegate onExit)
        {
            On_Enter = onEnter;
            On_Update = onUpdate;
            On_Exit = onExit;
        }

    }

    //成员 --------------------------------------------------------
    private FSMState _currentState;
    private FSMState _previousState;
    private Dictionary<StateID, FSMState> _stateRef;
    //构造 ---------------------------------------- 
    public FSM()
    {
        _currentState = null;
        _previousState = null;
        _stateRef = new Dictionary<StateID, FSMState>();
    }

    ~FSM()
    {
        _currentState = null;
        _previousState = null;
        _stateRef.Clear();
        _stateRef = null;
    }
    //公共 ----------------------------------------
    public void Update()
    {
        if (null != _currentState && null != _currentState.On_Update)
            _currentState.On_Update();
    }

    /// <summary>
    /// States are swapped before any callback fires, so the old state's On_Exit and the new state's
    /// On_Enter both run with the new state already current; passing the current state again exits
    /// and re-enters it.
    /// </summary>
    public void ChangeState(FSMState state)
    {
        _previousState = _currentState;
        _currentState = state;

        if (null != _previousState && null != _previousState.On_Exit)
            _previousState.On_Exit();
        if (null != _currentState && null != _currentState.On_Enter)
            _currentState.On_Enter();
    }
    public void ChangeState(StateID stateID)
    {   
        // Throws KeyNotFoundException when the id was never registered or has been unregistered.
        FSMState state = _stateRef[stateID];           
        ChangeState(state);
    }

    /// <summary>
    /// ChangeState turns the current state into the previous one, so calling this twice returns to
    /// the starting state.
    /// </summary>
    public void RevertToPreviousState()
    {
        if (_previousState != null)
            ChangeState(_previousState);
    }
    public void RegisterState(StateID stateID, FSMState state)
    {
        if (_stateRef.ContainsKey(stateID))
            _stateRef[stateID] = state;
        else
            _stateRef.Add(stateID, state);
    }
    public void UnregisterState(StateID stateID)
    {
        if (_stateRef.ContainsKey(stateID))
            _stateRef.Remove(stateID);
    }
}
