// Declared so that the using directives naming it resolve (IGameStateProvider.cs, ICrafter.cs).
namespace Bejeweled.Content.Imports { }
