/*
 * Builds post-move commands for one fixture, given the board, a command factory, the cells and the
 * commands already collected.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
    public interface IFixturePostMoveProcessors
    {
        List<ICommand> CreateFixturePostMoveCommands(ModelFixture fixture, IModelBoard board, ICommandFactory commandFactory, ICellCollection cellCollection, List<ICommand> existingCommandList);
    }
}
