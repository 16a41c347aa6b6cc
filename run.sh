#!/bin/bash
# ./run.sh NAME [key=value ...]: builds if needed and starts program or example NAME under Mono.
# Programs: TrendEditor, ScenarioEditor. Examples: the folder names under examples/.
set -u
cd "$(dirname "$0")"
[ $# -ge 1 ] || { echo "usage: ./run.sh NAME [key=value ...]"; ls examples; exit 2; }
name=$1; shift
. ./tools/env.sh
case "$name" in
  TrendEditor)    project=001_TrendEditor/TrendEditor.csproj;     exe=out/TrendEdit/TrendEditor.exe ;;
  ScenarioEditor) project=014_ValdaVo/ScenarioEditor.csproj;     exe=out/ScenEdit/ScenarioEditor.exe ;;
  *)              project=$(ls examples/"$name"/*.csproj 2>/dev/null | head -1)
                  exe=examples/$name/bin/$name.Example.exe ;;
esac
[ -n "$project" ] || { echo "no program or example named $name"; exit 2; }
dotnet build "$project" -nologo -v q -clp:ErrorsOnly >&2 || exit 1
cd "$(dirname "$exe")" && exec mono --debug "$(basename "$exe")" "$@"
