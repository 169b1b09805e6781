/*
 * Takes lists of drop generator components with an overall limit and a per-list limit. Both
 * methods return null whatever they are given.
 */
using System.Collections.Generic;

namespace DefaultNamespace {
    public class FindComponentInGroup {
        public List<DropGeneratorComponent> GenerateSequence(List<List<DropGeneratorComponent>> lists, int max, int maxInList) {
            return null;
        }
        
        private List<DropGeneratorComponent> GetCommonList(List<List<DropGeneratorComponent>> lists) {
            return null;
        }
    }
}
