-- Game state changes: a state may be entered from any other state.
function GameStateChange(curState, nextState)
    if curState == nextState then
        return false, curState
    end
    return true, nextState
end
