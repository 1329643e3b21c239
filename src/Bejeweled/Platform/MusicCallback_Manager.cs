using UnityEngine;

namespace Bejeweled.Platform {
}
