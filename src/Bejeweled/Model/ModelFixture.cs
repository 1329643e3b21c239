/*
 * Models a fixture sitting on a cell, whose behaviour is a set of descriptors; the constructor
 * caches boolean flags from that set once. Damage then updates hit points or descriptors according
 * to the fixture kind, turning rockets lit and flipping goal toggles. Init attaches post-move
 * processors for cannons and slingshots. InitializeAccordion adds accordion state that
 * CreatePreGameCommand reports. Owner is kept by the cell's attach and detach calls.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Bejeweled.Model.impl;
using Bejeweled.View;

namespace Bejeweled.Model {
  public class ModelFixture : IModelFixture, IPostMoveProcessTarget, IViewActionSource {
    // Orientations, as the cell's neighbour directions.
    public const int UP = 0, RIGHT = 1, DOWN = 2, LEFT = 3;

    public string Name;
    public int HitPoints { get; private set; }
    public int Orientation { get; set; }
    public DescriptorSet BehaviorDescriptors { get; private set; }
    public List<IPostMoveProcessor> PostMoveProcessors { get; private set; }

    // Flags that are derived from behaviors
    public Descriptor DamageAffinity { get; private set; }
    /// <summary>
    /// These flags are read once from the descriptors in the constructor. Later descriptor changes
    /// update them only where Damage does so explicitly.
    /// </summary>
    public bool IsFrozen { get; private set; }
    public bool PreventGemFill { get; private set; }
    public bool IsDamageBlocker { get; private set; }
    public bool IsGoal { get; private set; }
    public bool TakesMatchDamage { get; private set; }
    public bool TakesMatchProximityDamage { get; private set; }
    public bool TakesDetonationDamage { get; private set; }
    public bool TakesDetonationProximityDamage { get; private set; }
    public bool TogglesGoal { get; private set; }
    public bool IsMatchBlocker { get; private set; }
    public bool IsCannon { get; private set; }
    public bool IsSlingshot { get; private set; }
    public bool IsRocket { get; private set; }
    public bool IsLitRocket { get; private set; }
    public bool IsFuse { get; private set; }
    public bool IsCocoon { get; private set; }
    /// <summary>
    /// Accordion state exists only after InitializeAccordion, while buttercup state comes from the
    /// dButtercup descriptor in the constructor.
    /// </summary>
    public bool IsAccordion { get {
      return AccordionState == null ? false : true;
    }}

    public bool IsButtercup { get {
      return ButtercupState == null ? false : true;
    }}
    public IViewAction CurrentAction { get; set; }
    public List<IViewAction> ActionQueue {get; private set;}

    // State
    public ModelCell Owner { get; set; }
    public AccordionConfig AccordionState { get; private set; }
    public ButtercupConfig ButtercupState { get; private set; }

    public delegate void OnDescriptorDamageDelegate(bool wasDestroyed);
    /// <summary>
    /// Invoked at the end of every Damage call, always with false.
    /// </summary>
    public OnDescriptorDamageDelegate OnDamage = null;
    public delegate void OnDescriptorsChangeDelegate(DescriptorSet newDescriptors);
    public delegate void OnAccordionStateChangeDelemagate(bool stateExpanded, int movesUntilChange);
    public event OnAccordionStateChangeDelemagate OnAccordionStateChange;

    public class ButtercupConfig {
      public bool IsRightPetalActive;
      public bool IsLeftPetalActive;
      public bool IsUpPetalActive;
      public bool IsDownPetalActive;

      public ButtercupConfig(){
        // Every petal starts active.
        IsUpPetalActive = true;
        IsDownPetalActive = true;
        IsRightPetalActive = true;
        IsLeftPetalActive = true;
      }
    }

    public class AccordionConfig {
      public int LeftExpansion;
      public int RightExpansion;
      public int UpExpansion;
      public int DownExpansion;
      public bool IsAutomagic;
      public int MovesPerExpansion;
      public int MovesPerContraction;
      /// <summary>
      /// MoveCount is compared with MovesPerExpansion or MovesPerContraction, depending on
      /// StateExpanded, to find how many moves remain before the accordion changes.
      /// </summary>
      public int MoveCount;
      public bool StateExpanded;
      
      public AccordionConfig(int left, int right, int up, int down, bool automagic, int movesExpansion, int movesContraction, int initialMoves, bool stateExpanded) {
        LeftExpansion = left;
        RightExpansion = right;
        UpExpansion = up;
        DownExpansion = down;
        MovesPerExpansion = movesExpansion;
        MovesPerContraction = movesContraction;
        MoveCount = initialMoves;
        StateExpanded = stateExpanded;
        IsAutomagic = automagic;
      }
    }

    public ModelFixture(Descriptor[] descriptors, int hitPoints, Descriptor damageAffinity) {
      OnDamage = null;
      BehaviorDescriptors = new DescriptorSet();
      // A null descriptor array leaves an empty set, so every flag below comes out false.
      if (descriptors != null)
        BehaviorDescriptors.UnionWith(descriptors);
      DamageAffinity = damageAffinity;
      Owner = null;
      // All fixtures start named unnamed, so they share a hash code until Name is set.
      Name = "unnamed";
      HitPoints = hitPoints;
      
      IsFrozen = HasDescriptor(Descriptors.dFreezesGems);
      PreventGemFill = HasDescriptor(Descriptors.dPreventGemFill);
      IsGoal = HasDescriptor(Descriptors.dGoal);
      IsDamageBlocker = HasDescriptor(Descriptors.dBlocksDamage);
      TakesMatchDamage = HasDescriptor(Descriptors.dTakesMatchDamage);
      TakesMatchProximityDamage = HasDescriptor(Descriptors.dTakesMatchProxDamage);
      TakesDetonationDamage = HasDescriptor(Descriptors.dTakesDetonationDamage);
      TakesDetonationProximityDamage = HasDescriptor(Descriptors.dTakesDetonationProxDamage);
      TogglesGoal = HasDescriptor(Descriptors.dGoalToggle);
      IsMatchBlocker = HasDescriptor(Descriptors.dBlocksMatches);
      IsRocket = HasDescriptor(Descriptors.dRocket);
      IsLitRocket = HasDescriptor(Descriptors.dLitRocket);
      IsFuse = HasDescriptor(Descriptors.dFuse);
      IsCocoon = HasDescriptor(Descriptors.dCocoon);
      IsCannon = HasDescriptor(Descriptors.dCannon);
      IsSlingshot = HasDescriptor(Descriptors.dSlingshot);
      if (HasDescriptor(Descriptors.dButtercup)) {
        ButtercupState = new ButtercupConfig();
      }

      ActionQueue = new List<IViewAction>();
      Orientation = 0;
    }

    public void Init(IModelBoard board, IBoardEvent why) {
      InjectFeatures(board, why);
    }

    private void InjectFeatures(IModelBoard board, IBoardEvent why) {

      // Detach old processors
      if (PostMoveProcessors != null) {
        foreach (IPostMoveProcessor processor in PostMoveProcessors) {
          processor.Detach();
        }
        PostMoveProcessors.Clear();
      }

      // Cannons and slingshots each get one processor and switch on the board's fixture-processor
      // feature; a fixture that is both gets two.
      if (IsCannon) {
        board.Features.UseFeature(GameplayFeature.FixtureProcessor);
        if (PostMoveProcessors == null)
          PostMoveProcessors = new List<IPostMoveProcessor>();
        PostMoveProcessors.Add(new CannonPostMoveProcessor(board, this));
      }

      if (IsSlingshot) {
        board.Features.UseFeature(GameplayFeature.FixtureProcessor);
        if (PostMoveProcessors == null)
          PostMoveProcessors = new List<IPostMoveProcessor>();
        PostMoveProcessors.Add(new SlingshotPostMoveProcessor(board, this));
      }
    }

    /// <summary>
    /// Applies the same test as the IsFrozen flag to any descriptor sequence.
    /// </summary>
    public static bool TestIsFrozen(IEnumerable<Descriptor> descriptors) {
      foreach (Descriptor descriptor in descriptors) {
        if (descriptor == Descriptors.dFreezesGems)
          return true;
      }

      return false;
    }

    public void PrepareForAction(IViewAction action) {
      ActionQueue.Add(action);
    }

    public IViewActionTarget FindTarget(ViewBoard board) {
      return board.FromHandle(this); 
    }

    public void InitializeAccordion(int left, int right, int up, int down, bool automagic, int movesExpansion, int movesContraction, int initialMoves, bool stateExpanded) {
      AccordionState = new AccordionConfig(left, right, up, down, automagic, movesExpansion, movesContraction, initialMoves, stateExpanded);
    }
    
    public override int GetHashCode() {
      return Name.GetHashCode();
    }
    
    public bool HasDescriptor(Descriptor descriptor) {
      return BehaviorDescriptors.Contains(descriptor);
    }

    public void Damage(IModelBoard board, ICommandFactory commandFactory, int hits, OnDescriptorDamageDelegate onDescriptorDamage, OnDescriptorsChangeDelegate onDescriptorsChange, IBoardEvent why) {
      bool updatedGoalToggle = true;
      bool wasDestroyed = false;

      // Rockets lose hit points only while above zero. Reaching zero or less turns them into lit
      // rockets and submits a LightRocket command; 2 hit points and 3 hits, for example, leaves
      // -1. A rocket is never reported destroyed.
      if (IsRocket) {
        if (HitPoints > 0) {
          HitPoints -= hits;
          if (HitPoints <= 0) {
            BehaviorDescriptors.Remove(Descriptors.dRocket);
            BehaviorDescriptors.Add(Descriptors.dLitRocket);
            IsRocket = false;
            IsLitRocket = true;
            commandFactory.LightRocket(Owner).Submit();
          }

          if (onDescriptorDamage != null)
            onDescriptorDamage(wasDestroyed);
        }
      } else if (!IsLitRocket) { // Once lit, a rocket has no other function
        // Cannons lose no hit points; the callback just reports a hit that did not destroy them.
        if (IsCannon) {
          if (onDescriptorDamage != null)
            onDescriptorDamage(wasDestroyed);
        } else if (TogglesGoal) {
          // XOR with true negates, so each hit flips goal status and adds or removes dGoal to
          // match. Hit points stay unchanged.
          IsGoal = IsGoal ^ updatedGoalToggle;
          if (IsGoal) {
            BehaviorDescriptors.Add(Descriptors.dGoal);
          } else {
            BehaviorDescriptors.Remove(Descriptors.dGoal);
          }

          if (onDescriptorsChange != null)
            onDescriptorsChange(BehaviorDescriptors);

          board.FixtureHasDirtyDescriptors(Owner, why);
        } else {
          // Plain fixtures are destroyed once hit points reach zero or less: 1 hit point and 1 hit
          // gives 0 and wasDestroyed true.
          HitPoints -= hits;
          wasDestroyed = HitPoints <= 0;
          if (onDescriptorDamage != null)
            onDescriptorDamage(wasDestroyed);
        }
      }

      if (OnDamage != null)
        OnDamage(false);
    }

    public void RemoveGoalToggle(IModelBoard board, OnDescriptorsChangeDelegate onDescriptorsChange, IBoardEvent why) {
      // Turns a goal toggle into a permanent goal within the descriptor set. The cached
      // TogglesGoal and IsGoal flags are updated to match.
      if (TogglesGoal) {
        BehaviorDescriptors.Remove(Descriptors.dGoalToggle);
        BehaviorDescriptors.Add(Descriptors.dGoal);
        TogglesGoal = false;
        IsGoal = true;
        
        if (onDescriptorsChange != null)
          onDescriptorsChange(BehaviorDescriptors);
        
        board.FixtureHasDirtyDescriptors(Owner, why);
      }
    }


    public List<ICommand> CreatePostMoveCommands(IModelBoard board, ICommandFactory commandFactory, ICellCollection cellCollection, List<ICommand> existingCommandList) {
      // The board's fixture post-move processor set builds the commands and receives the incoming
      // list to extend.
      return board.GetFixturePostMoveProcessors().CreateFixturePostMoveCommands(this, board, commandFactory, cellCollection, existingCommandList);
    }

    public ICommand CreatePreGameCommand(IModelBoard board, ICommandFactory commandFactory, ICellCollection cellCollection) {
      bool updatedStateDelta = true;
      ICommand accordionCommand = null;
      if (IsAccordion) {
        bool wasAccordionExpanded = AccordionState.StateExpanded;
        // Counts the moves left in the current phase: expanded with MovesPerContraction 3 and
        // MoveCount 1 gives 2.
        int movesUntilChange = ((wasAccordionExpanded) ? AccordionState.MovesPerContraction :  AccordionState.MovesPerExpansion)  - AccordionState.MoveCount;
        ChainEvent why = new ChainEvent();
        // An expanded accordion is flipped to contracted and a state command is issued; a
        // contracted one yields no command.
        if (AccordionState.StateExpanded) {
          AccordionState.StateExpanded ^= updatedStateDelta;
          accordionCommand = commandFactory.SetAccordionState(Owner, why);
        }

        // The view update receives the state from before the flip.
        board.BlingActionFactory.UpdateAccordionStateAction(null, this, wasAccordionExpanded, movesUntilChange);
      }
      return accordionCommand;
    }

    internal void NotifyOnAccordionStateChange(bool stateExpanded, int movesUntilChange) {
      if (OnAccordionStateChange != null) {
        OnAccordionStateChange(stateExpanded, movesUntilChange);
      }
    }
  }
}
