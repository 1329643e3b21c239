// Declared so that the using directives naming it resolve (MtxManagerDelegates.cs).
namespace Bejeweled.Monetizer { }
