/*
 * Models one board cell: its position, the piece and fixture it owns, and its links to up to six
 * adjacent cells plus portal-driven virtual links. After construction, ConnectModelCell sets the
 * final coordinates and portal data. ResolveNeighbors then looks up adjacent cells by coordinate
 * and builds the virtual lists, so portal data must be in place before resolving. Piece moves
 * always detach before they attach, so that each piece's Owner ends up pointing at the cell that
 * holds it. Damage, pre-game and post-move queries mostly combine the piece's and the fixture's
 * own answers, and a damage-blocking fixture shields the piece.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Bejeweled.Model.GameElementParameters;
using Bejeweled.Util;
using Bejeweled.View;

namespace Bejeweled.Model {
  public class ModelCell: IViewActionSource {
    /// <summary>
    /// Both counters rise by one on every SpawnPiece call that reaches the spawner.
    /// </summary>
    public int SpawnCounter;
    public int SpawnStackCounter;

    public bool DiagonalAffinity;
    public bool Moveable, Destructable, BlockInitialSpawn;
    
    /// <summary>
    /// Portal destinations per orthogonal direction, keyed 0 up, 1 right, 2 down, 3 left as in
    /// Neighbors. Only teleporter destination cells fill them, and GetVirtualNeighborsList reads
    /// them.
    /// </summary>
    protected Dictionary<int, List<ModelPortal>> Portals;

    /// <summary>
    /// Adjacent cells indexed 0 up, 1 right, 2 down, 3 left, 4 upper-left, 5 upper-right.
    /// ResolveNeighbors sets them, and an entry is null where no cell exists.
    /// </summary>
    protected ModelCell[] Neighbors; 
    /// <summary>
    /// Per-direction rotating lists used for movement through portals, with the same indexing as
    /// Neighbors. Entries stay null until ResolveNeighbors runs.
    /// </summary>
    protected ModelNeighborsList[] VirtualNeighbors;
    
    protected Descriptor[] AppendDescriptors;

    protected IPieceSpawner Spawner;
    protected ISequencer SpawnSequencer;
    
    protected IRandoms Randoms;

    // =========================================================================
    public ModelCell(ModelCellParameters data) {
      Name = data.CellName;
      X = data.X;
      Y = data.Y;

      SpawnCounter = 0;
      
      Spawner = data.Spawner;
      Randoms = data.RandomSource;
      
      BlockInitialSpawn = data.BlockInitialSpawn;

      // Board must be assigned before the alchemy check below, which reads Board.Features.
      Board = data.Board;
      
      Neighbors = new ModelCell[6];
      VirtualNeighbors = new ModelNeighborsList[6];
      // One empty list per orthogonal direction. ConnectModelCell reads these keys with the
      // indexer, so a portal direction outside 0-3 would throw KeyNotFoundException.
      Portals = new Dictionary<int, List<ModelPortal>>() {
          { 0, new List<ModelPortal>() },
          { 2, new List<ModelPortal>() },
          { 3, new List<ModelPortal>() },
          { 1, new List<ModelPortal>() }      
      };

      SpawnSequencer = data.SpawnSequencer;
      AppendDescriptors = data.AppendDescriptors;
      
      ActionQueue = new List<IViewAction>();
      
      Moveable = false;
      Destructable = false;
      AlchemyState = data.AlchemyState;
      // Any non-Normal alchemy state marks the board as using the alchemy feature.
      if (AlchemyState != AlchemyStateDescription.Normal) {
        Board.Features.UseFeature(GameplayFeature.Alchemy);
      }
    }
    #region Base properties
    public string Name { 
      [DebuggerStepThrough]
      get;
      private set;
    }
    
    public int X { 
      [DebuggerStepThrough]
      get;
      private set;
    }
    
    public int Y { 
      [DebuggerStepThrough]
      get; 
      private set;
    }
    
    public IModelBoard Board { 
      [DebuggerStepThrough]
      get; 
      private set; 
    }
    
    public ModelPiece Piece { 
      [DebuggerStepThrough]
      get; 
      private set; 
    }
    
    public ModelFixture Fixture { 
      [DebuggerStepThrough]
      get; 
      private set; 
    }
    
    /// <summary>
    /// True for an empty, non-spawner cell whose fixture, if any, does not forbid filling.
    /// </summary>
    public bool IsFillable { 
      get { return Piece == null && Spawner == null && (Fixture == null || !Fixture.PreventGemFill); } 
    }
    
    public bool IsFrozen { 
      get { return Fixture != null && Fixture.IsFrozen; }
    }
    
    public bool IsTeleporterDestination { 
      [DebuggerStepThrough]
      get; 
      private set; 
    }
    
    /// <summary>
    /// A piece counts as matchable unless a match-blocking fixture sits on it.
    /// </summary>
    public bool IsMatchable { 
      get { return Piece != null && (Fixture == null || !Fixture.IsMatchBlocker); }
    }

    public bool IsSpawner {
      get {
        return Spawner != null;
      }
    }
    
    public bool HasDamageBlocker {
      get { return Fixture != null && Fixture.IsDamageBlocker; }
    }
    
    public bool IsPortal {
      [DebuggerStepThrough]
      get;
      set;  
    }

    public IViewAction CurrentAction {
      [DebuggerStepThrough]
      get;
      set;
    }

    public List<IViewAction> ActionQueue {
      [DebuggerStepThrough]
      get; 
      private set;
    }

    public List<ModelPiecePlacer> PiecePlacers {
      [DebuggerStepThrough]
      get;
      set;
    }

    public bool OffScreen {
      [DebuggerStepThrough]
      get;
      set;
    }

    public AlchemyStateDescription AlchemyState {
      get;
      set;
    }
    #endregion
    
    public void PrepareForAction(IViewAction action) {
      ActionQueue.Add(action);
    }
    
    public IViewActionTarget FindTarget(ViewBoard board) {
      return board.FromHandle(this); 
    }
    
    public string CellName() {
      return Name;
    }

    // -- Convenience accessors into the model cell neighbor list --
    public ModelCell NextVirtualLeft {
      get {
        // Each read advances the rotation of the list, so two reads in a row can return different
        // portal destinations. It returns null when the list is empty, for example after
        // DisablePortal.
        return VirtualNeighbors[3].GetCurrentNeighborAndMoveNext();
      }
    }

    public ModelCell NextVirtualRight {
      get {
        return VirtualNeighbors[1].GetCurrentNeighborAndMoveNext();
      }
    }
    
    public ModelCell NextVirtualUp {
      get {
        return VirtualNeighbors[0].GetCurrentNeighborAndMoveNext();
      }
    }
    
    public ModelCell NextVirtualDown {
      get {
        return VirtualNeighbors[2].GetCurrentNeighborAndMoveNext();
      }
    }

    /// <summary>
    /// Diagonal virtual lists are always empty on teleporter destinations, so these return null
    /// there.
    /// </summary>
    public ModelCell NextVirtualUpperLeft {
      get {
        return VirtualNeighbors[4].GetCurrentNeighborAndMoveNext();
      }
    }

    public ModelCell NextVirtualUpperRight {
      get {
        return VirtualNeighbors[5].GetCurrentNeighborAndMoveNext();
      }
    }
    
    public ModelCell Left {
      [DebuggerStepThrough]
      get { 
        return Neighbors[3]; 
      } 
      
      private set { 
        Neighbors[3] = value; 
      }
    }
    
    public ModelCell Right { 
      [DebuggerStepThrough]
      get {
        return Neighbors[1]; 
      } 
      
      private set { 
        Neighbors[1] = value; 
      }
    }
    
    public ModelCell Up { 
      [DebuggerStepThrough]
      get {
        return Neighbors[0]; 
      } 
      
      private set { 
        Neighbors[0] = value; 
      }
    }
    
    public ModelCell Down { 
      [DebuggerStepThrough]
      get { 
        return Neighbors[2]; 
      } 
      
      private set { 
        Neighbors[2] = value; 
      }
    }
    
    public ModelCell UpperLeft { 
      [DebuggerStepThrough]
      get { 
        return Neighbors[4]; 
      } 
      private set { 
        Neighbors[4] = value; 
      }
    }
    
    public ModelCell UpperRight { 
      [DebuggerStepThrough]
      get { 
        return Neighbors[5]; 
      } 
      private set { 
        Neighbors[5] = value; 
      } 
    }

    /// <summary>
    /// Drops the cell's references to neighbours, board, piece and fixture. The neighbour accessors
    /// index the now-null arrays, so the cell must not be queried afterward.
    /// </summary>
    public void Destroy() {
      Neighbors = null;
      VirtualNeighbors = null;
      Portals = null;
      ActionQueue = null;
      Spawner = null;
      Board = null;
      Fixture = null;
      Piece = null;
    }
    
    /// <summary>
    /// The hash depends only on Name, which the constructor sets and nothing here changes later.
    /// </summary>
    public override int GetHashCode() {
      return Name.GetHashCode();
    }
    
    /// <summary>
    /// Direction uses the Neighbors indexing 0-5; any other value throws IndexOutOfRangeException.
    /// </summary>
    public ModelCell GetNeighborInDirection(int direction) {
      return Neighbors[direction]; 
    }

    public bool IsSwapNeighborOf(ModelCell other) {
      // Only the four orthogonal physical neighbours count; diagonals and portal links never make
      // a swap pair.
      return Left == other || Right == other || Up == other || Down == other;
    }
    
    public void ConnectModelCell(int x, int y, PortalVisualization portal) {
      X = x;
      Y = y;
      IsPortal = portal != null;
      IsTeleporterDestination = IsPortal && portal.IsDestination;

      // Only a portal marked as a destination registers with the board and gets portal links;
      // other portal cells just get IsPortal.
      if (IsTeleporterDestination) {
        (Board as ModelBoard).AttachPortalDestination(this);
      
        // The list for this direction is rebuilt rather than appended to, so calling this again
        // replaces earlier destinations.
        if (Portals[portal.Direction] == null) {
          Portals[portal.Direction] = new List<ModelPortal>();
        } else {
          Portals[portal.Direction].Clear();
        }
      
        for (var i = 0; i < portal.Destinations.Count; i++) {
          // Destination coordinates are truncated to int, so 4.0 becomes 4. ResolveNeighbors later
          // turns them into cells.
          Portals[portal.Direction].Add(new ModelPortal(portal.Direction, (int)portal.Destinations[i].x, (int)portal.Destinations[i].y));
        }
      }
    }
    
    /// <summary>
    /// Only the coordinates change; neighbour links stay as they were until ResolveNeighbors runs
    /// again.
    /// </summary>
    public void RelocateTo(int x, int y) {
      X = x;
      Y = y;
    }
    
    /// <summary>
    /// The piece must be non-null. A piece already here is replaced without having its Owner
    /// cleared, so callers detach it first.
    /// </summary>
    public void AttachPiece(ModelPiece piece) {
      Piece = piece;
      Piece.Owner = this;
    }
    
    /// <summary>
    /// Requires a piece to be present, since Piece.Owner is read before it is cleared.
    /// </summary>
    public void DetachPiece() {
      Piece.Owner = null;
      Piece = null;
    }
    
    public void AttachFixture(ModelFixture fixture) {
      Fixture = fixture;
      Fixture.Owner = this;
    }
    
    public void DetachFixture() {
      Fixture.Owner = null;
      Fixture = null;
    }
    
    /// <summary>
    /// Moves this cell's piece to newOwner and returns it. It returns null and changes nothing when
    /// this cell is empty. newOwner should be empty, because its current piece is overwritten.
    /// </summary>
    public ModelPiece PushPiece(ModelCell newOwner) {
      if (Piece != null) {
        ModelPiece p = Piece;
        DetachPiece();
        newOwner.AttachPiece(p);
        return p;
      }
      
      return null;
    }
    
    public ModelPiece PullPiece(ModelCell oldOwner) {
      return oldOwner.PushPiece(this);
    }
    
    /// <summary>
    /// Exchanges whatever the two cells hold, and either or both may be empty. If this cell has A
    /// and moveee is empty, moveee ends with A and this cell with none.
    /// </summary>
    public void MovePiece(ModelCell moveee) {
      ModelPiece p = Piece;
      ModelPiece q = moveee.Piece;
      
      if (p != null) {
        DetachPiece();
      }
      
      if (q != null) {
        moveee.DetachPiece();
      }
      
      // Both detaches happen before any attach. Otherwise a later detach would clear the Owner of
      // a piece already attached to its new cell.
      if (p != null) {
        moveee.AttachPiece(p);
      }
      
      if (q != null) {
        AttachPiece(q);
      }
    }
    
    /// <summary>
    /// Unlike MovePiece, both cells must hold a piece, because DetachPiece dereferences it.
    /// </summary>
    public void SwapPieces(ModelCell swapee) {
      ModelPiece p = Piece;
      ModelPiece q = swapee.Piece;
      
      DetachPiece();
      swapee.DetachPiece();
      
      swapee.AttachPiece(p);
      AttachPiece(q);
    }
    
    public ISpawnablePiece SpawnPiece() {
      // A cell with no spawner or no random source yields null without touching the counters or
      // the sequencer.
      if (Spawner == null) {
        return null;
      }
      
      if (Randoms == null) {
        return null;
      }

      // The counters rise before generation, so they count every attempt that reaches the spawner.
      SpawnCounter++;
      SpawnStackCounter++;

      ISpawnablePiece p = Spawner.GeneratePiece(Randoms);

      if (SpawnSequencer != null) {
        SpawnSequencer.AdvanceSequenceCount();
      }
      
      return p;
    }
    
    public bool HasMatchDestructablePiece() {
      // Match and detonation damage reach the piece only when no damage-blocking fixture covers
      // it.
      return Piece != null && Piece.TakesMatchDamage && (Fixture == null || !Fixture.IsDamageBlocker);
    }

    public bool HasMatchProxDestructablePiece() {
      return Piece != null && Piece.TakesMatchProximityDamage && (Fixture == null || !Fixture.IsDamageBlocker);
    }

    public bool HasDetonationInDestructablePiece() {
      // This is the inverse case: a piece that takes detonation damage but sits under a
      // damage-blocking fixture.
      return Piece != null && Piece.TakesDetonationDamage && (Fixture != null && Fixture.IsDamageBlocker);
    }

    public bool HasDetonationDestructablePiece() {
      return Piece != null && Piece.TakesDetonationDamage && (Fixture == null || !Fixture.IsDamageBlocker);
    }

    public bool HasDetonationProxDestructablePiece() {
      return Piece != null && Piece.TakesDetonationProximityDamage && (Fixture == null || !Fixture.IsDamageBlocker);
    }
    
    public bool HasMatchDestructableFixture() {
      // Fixture checks ignore blocking, so a blocking fixture can still take damage itself if its
      // flags say so.
      return Fixture != null && Fixture.TakesMatchDamage;
    }

    public bool HasMatchProxDestructableFixture() {
      return Fixture != null && Fixture.TakesMatchProximityDamage;
    }

    public bool HasDetonationDestructableFixture() {
      return Fixture != null && Fixture.TakesDetonationDamage;
    }

    public bool HasDetonationProxDestructableFixture() {
      return Fixture != null && Fixture.TakesDetonationProximityDamage;
    }
    
    public bool MatchesPiece(ModelPiece pieceToCompare) {
      // False when either piece is missing; otherwise pieceToCompare decides the comparison.
      return pieceToCompare != null && Piece != null && pieceToCompare.MatchesPiece(Piece);
    }
    
    public bool IsDamageInitiator() {
      bool result = false;
      // Only the piece is consulted; a fixture never makes the cell an initiator.
      result |= Piece != null && Piece.IsDamageInitiator();
      return result;
    }
    
    public List<ModelCell> GetDamageReceivers(ICellCollection board, ModelPiece detonator, ModelPiece initiator) {
      // The detonating piece chooses the receivers relative to this cell. With no detonator the
      // result is null, not an empty list.
      if (detonator != null) {
        List<ModelCell> receivers = detonator.GetDamageReceivers(board, this, initiator);
        return receivers;
      }
      
      return null;
    }
    
    public List<ModelCell> GetProximityDamageReceivers(ICellCollection board) {
      // Orthogonal physical neighbours in the order up, right, down, left, skipping missing ones,
      // so a corner cell yields two.
      List<ModelCell> mcs = new List<ModelCell>();
      if (Up != null) mcs.Add(Up);
      if (Right != null) mcs.Add(Right);
      if (Down != null) mcs.Add(Down);
      if (Left != null) mcs.Add(Left);
      return mcs;
    }

    public List<ICommand> CreatePreGameCommands(IModelBoard board, ICommandFactory commandFactory, ICellCollection cellCollection) {
      // The result is ordered as piece command, fixture command, override descriptor, then the
      // cell's configured append descriptors.
      ICommand pieceCommand = Piece != null ? Piece.CreatePreGameCommand(board, commandFactory, cellCollection) : null;
      ICommand fixtureCommand = Fixture != null ? Fixture.CreatePreGameCommand(board, commandFactory, cellCollection) : null;
      List<ICommand> additionalCommands = new List<ICommand>();

      // Override descriptors apply only when a handler is subscribed and a piece is present. With
      // several handlers, the last one's return value is used.
      if (ModelCell.GetOverrideDescriptor != null) {
        if (Piece != null) {
          Descriptor dOverride = ModelCell.GetOverrideDescriptor(Piece);
          if (dOverride != null) {
            additionalCommands.Add(commandFactory.AppendDescriptor(this, dOverride));
          }
        }
      }

      if (AppendDescriptors != null && AppendDescriptors.Length > 0) {
        foreach (var descriptor in AppendDescriptors) {
          additionalCommands.Add(commandFactory.AppendDescriptor(this, descriptor));
        }
      }

      // Returns null rather than an empty list when nothing needs doing.
      if (pieceCommand == null && fixtureCommand == null && additionalCommands.Count == 0) {
        return null;
      }
      
      List<ICommand> commands = new List<ICommand> ();
      if (pieceCommand != null) commands.Add(pieceCommand);
      if (fixtureCommand != null) commands.Add(fixtureCommand);
      if (additionalCommands.Count > 0) commands.AddRange(additionalCommands);
      return commands;
    }

    public List<ICommand> CreatePostMoveCommands(IModelBoard board, ICommandFactory commandFactory, ICellCollection cellCollection) {
      // One list is threaded through the piece and then the fixture, and each may create or extend
      // it. The result may stay null.
      List<ICommand> result = null;
      if (Piece != null) {
        result = Piece.CreatePostMoveCommands(board, commandFactory, cellCollection, result);
      }

      if (Fixture != null) {
        result = Fixture.CreatePostMoveCommands(board, commandFactory, cellCollection, result);
      }
      
      return result;
    }

    public bool ContainsHyperCube() {
      return Piece != null && Piece.IsHyperCube;
    }

    public bool ContainsDarkCube() {
      return Piece != null && Piece.IsDarkCube;
    }

    public bool TestNeighbor(ModelCell neighbor, ICollection<ModelCell> resolvedCells) {
      // A neighbour qualifies when it exists, holds a piece matching this cell's piece, is not
      // already in resolvedCells (null means no exclusions) and is matchable.
      return neighbor != null && neighbor.MatchesPiece(Piece) && (resolvedCells == null || !resolvedCells.Contains(neighbor)) && neighbor.IsMatchable;
    }

    public void PieceHasDirtyDescriptors(ModelPiece piece, IBoardEvent why) {
      Board.PieceHasDirtyDescriptors(this, why);
    }

    public void SetSpawner(IPieceSpawner spawner, ISequencer spawnSequencer) {
      // Passing a null spawner turns the cell into a non-spawner, which lets IsFillable become
      // true.
      Spawner = spawner;
      SpawnSequencer = spawnSequencer;
    }
    
    public void DisablePortal() {
      // Only the four orthogonal virtual lists are emptied. Diagonals and the physical Neighbors
      // stay, so the orthogonal NextVirtual accessors then return null.
      VirtualNeighbors[0].Clear();
      VirtualNeighbors[3].Clear();
      VirtualNeighbors[1].Clear();
      VirtualNeighbors[2].Clear();
    }
    
    private ModelCell GetNeighborCell(ICellCollection neighborhood, int direction, int targetX, int targetY) {      
      // A plain coordinate lookup; a position with no cell gives null.
      return neighborhood.QueryXY(targetX, targetY);
    }
    
    private ModelNeighborsList GetVirtualNeighborsList(ICellCollection neighborhood, int direction, int targetX, int targetY)
    {
      ModelNeighborsList neighborList = new ModelNeighborsList();
      
      // Only directions 0-3 can have portals, so diagonals always take the plain adjacent path.
      if (Portals.ContainsKey(direction) && Portals[direction].Count > 0) {
        List<ModelPortal> portalList = Portals[direction];
        for (var i = 0; i < portalList.Count; i++) {
          ModelPortal p = portalList[i];
          
          // Each portal's cell is looked up once and cached on the ModelPortal, so a later
          // relocation does not refresh it.
          if (p.Cell == null) {
            p.Cell = GetNeighborCell(neighborhood, direction, portalList[i].DestinationX, portalList[i].DestinationY);
          }
          
          neighborList.Add(p.Cell);
        }
      } else {
        // Add drops null, so a missing adjacent cell leaves the list empty. At (2,3) with no down
        // portal, the down list holds the cell at (2,4). With down portals to (5,0) and (6,0), it
        // holds both, and NextVirtualDown alternates between them.
        neighborList.Add(GetNeighborCell(neighborhood, direction, targetX, targetY));
      }
      
      return neighborList;
    }
    
    public void ResolveNeighbors(ICellCollection neighborhood) {
      Left = GetNeighborCell(neighborhood, 3, X - 1, Y);
      Right = GetNeighborCell(neighborhood, 1, X + 1, Y);
      // Up is Y - 1, so Y grows downward; UpperLeft and UpperRight are likewise one row up.
      Up = GetNeighborCell(neighborhood, 0, X, Y - 1);
      Down = GetNeighborCell(neighborhood, 2, X, Y + 1);
      UpperLeft = GetNeighborCell(neighborhood, 4, X - 1, Y - 1);
      UpperRight = GetNeighborCell(neighborhood, 5, X + 1, Y - 1);
      VirtualNeighbors[3] = GetVirtualNeighborsList(neighborhood, 3, X - 1, Y);
      VirtualNeighbors[1] = GetVirtualNeighborsList(neighborhood, 1, X + 1, Y);
      VirtualNeighbors[0] = GetVirtualNeighborsList(neighborhood, 0, X, Y - 1);
      VirtualNeighbors[2] = GetVirtualNeighborsList(neighborhood, 2, X, Y + 1);

      // Teleporter destinations get empty diagonal lists instead of real diagonal links.
      if (!IsTeleporterDestination) {
        VirtualNeighbors[4] = GetVirtualNeighborsList(neighborhood, 4, X - 1, Y - 1);
        VirtualNeighbors[5] = GetVirtualNeighborsList(neighborhood, 5, X + 1, Y - 1);
      } else {
        VirtualNeighbors[4] = new ModelNeighborsList();
        VirtualNeighbors[5] = new ModelNeighborsList();
      }
    }

    /// <summary>
    /// The event is static, so one subscription applies to every cell when CreatePreGameCommands
    /// asks for an override descriptor.
    /// </summary>
    public static event GetOverrideDescriptorDelegate GetOverrideDescriptor;
  }
}
