// Stand-in for the YM FastMath library's namespace: declared so that the scripts' using directives
// resolve; nothing of it is called.
namespace YM.FastMath { }
