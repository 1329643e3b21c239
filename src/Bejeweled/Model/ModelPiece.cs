/*
 * Models one piece on the board: the descriptors it matches by (its colour) and the descriptors
 * that say how it behaves (takes match or detonation damage, is a special gem...). Pieces match
 * when they share a match descriptor. A piece's Owner is the cell that holds it; ModelCell keeps it.
 */
using System.Collections.Generic;
using Bejeweled.Model.Patterns;
using Bejeweled.View;

namespace Bejeweled.Model {
  public class ModelPiece: IModelPiece, IViewActionSource {
    public ModelPiece(IEnumerable<Descriptor> matchDescriptors, IEnumerable<Descriptor> behaviorDescriptors) {
      MatchDescriptors = new List<Descriptor>(matchDescriptors ?? new Descriptor[0]);
      BehaviorDescriptors = new DescriptorSet();
      if (behaviorDescriptors != null) {
        BehaviorDescriptors.UnionWith(behaviorDescriptors);
      }
      ActionQueue = new List<IViewAction>();
    }

    public ModelCell Owner { get; set; }
    public List<Descriptor> MatchDescriptors { get; private set; }
    public DescriptorSet BehaviorDescriptors { get; private set; }
    public int MoveStamp { get; private set; }
    public bool BombBlowUpable { get; private set; }

    public List<IViewAction> ActionQueue { get; private set; }
    public IViewAction CurrentAction { get; set; }

    public bool HasColor { get { return MatchDescriptors.Count > 0; } }
    public bool IsHyperCube { get { return HasDescriptor(Descriptors.dHyperCube); } }
    public bool IsDarkCube { get { return HasDescriptor(Descriptors.dDarkCube); } }
    public bool IsDaBomb { get { return HasDescriptor(Descriptors.dBomb); } }
    public bool IsButterfly { get { return HasDescriptor(Descriptors.dButterfly); } }
    public bool TakesMatchDamage { get { return HasDescriptor(Descriptors.dTakesMatchDamage); } }
    public bool TakesMatchProximityDamage { get { return HasDescriptor(Descriptors.dTakesMatchProxDamage); } }
    public bool TakesDetonationDamage { get { return HasDescriptor(Descriptors.dTakesDetonationDamage); } }
    public bool TakesDetonationProximityDamage { get { return HasDescriptor(Descriptors.dTakesDetonationProxDamage); } }

    public void Init(IModelBoard board, IBoardEvent why, int moveStamp) {
      MoveStamp = moveStamp;
    }

    public bool HasDescriptor(Descriptor descriptor) {
      return MatchDescriptors.Contains(descriptor) || BehaviorDescriptors.Contains(descriptor);
    }

    public bool MatchesPiece(ModelPiece other) {
      return other != null && MatchDescriptors.Exists(other.MatchDescriptors.Contains);
    }

    // Special gems (flame, star, hypercube) set off damage of their own when they are destroyed.
    public bool IsDamageInitiator() {
      return HasDescriptor(Descriptors.dFlameGem) || HasDescriptor(Descriptors.dStarGem) || IsHyperCube;
    }

    public void MakeBombBlowUpable() {
      BombBlowUpable = true;
    }

    private static readonly IDamagePattern FlamePattern = new FlameGemPattern(), StarPattern = new StarGemPattern(), HyperPattern = new HyperCubePattern();

    // A special gem damages the cells of its pattern (a hypercube: those of the initiator's colour); a
    // plain piece only the cell it stands in.
    public List<ModelCell> GetDamageReceivers(ICellCollection board, ModelCell location, ModelPiece initiator) {
      IDamagePattern pattern = HasDescriptor(Descriptors.dFlameGem) ? FlamePattern : HasDescriptor(Descriptors.dStarGem) ? StarPattern : IsHyperCube ? HyperPattern : null;
      return pattern == null ? new List<ModelCell> { location } : pattern.FilterCells(board, location, initiator == null ? null : initiator.Owner, null);
    }

    public ICommand CreatePreGameCommand(IModelBoard board, ICommandFactory commandFactory, ICellCollection cellCollection) {
      return null;
    }

    public List<ICommand> CreatePostMoveCommands(IModelBoard board, ICommandFactory commandFactory, ICellCollection cellCollection, List<ICommand> commands) {
      return commands;
    }

    public bool AppendDescriptors(IModelBoard board, Descriptor descriptor, IBoardEvent why) {
      if (!BehaviorDescriptors.Add(descriptor)) {
        return false;
      }
      if (Owner != null) {
        board.PieceHasDirtyDescriptors(Owner, why);
      }
      return true;
    }

    // The piece becomes another: its descriptors are replaced (a spawn rolled again).
    public void PatchDescriptors(IModelBoard board, IEnumerable<Descriptor> matchDescriptors, IEnumerable<Descriptor> behaviorDescriptors, ISpawnAction why) {
      MatchDescriptors = new List<Descriptor>(matchDescriptors);
      BehaviorDescriptors.Clear();
      BehaviorDescriptors.UnionWith(behaviorDescriptors);
      if (Owner != null) {
        board.PieceHasDirtyDescriptors(Owner, why);
      }
    }

    // The piece becomes a special gem of that kind; a hypercube or a dark cube has no colour.
    public void Promote(IModelBoard board, Descriptor special) {
      var behavior = new List<Descriptor>(BehaviorDescriptors) { special };
      PatchDescriptors(board, special == Descriptors.dHyperCube || special == Descriptors.dDarkCube ? new List<Descriptor>() : MatchDescriptors, behavior, null);
    }

    public void PrepareForAction(IViewAction action) {
      ActionQueue.Add(action);
    }

    public IViewActionTarget FindTarget(ViewBoard board) {
      return board.FromHandle(this);
    }
  }
}
