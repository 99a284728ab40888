#!/usr/bin/env python3
"""Generates the declarations of the native client stand-in (Module1 / NativeMethods) from the
output of shared/tools/callsigs run over 010_ManagedNvr/src plus stubs/RenderServer/NativeClient.
Members written by hand in NativeClient/*.cs (not *.Generated.cs) are skipped; the rest get plain
bodies: an in-place constructor (returning its first argument's type) returns its memory, a
getter or setter of a native record reads or writes the record's field named after the wrapper
member that calls it (NativeRecords), a server call on nvli.VLIContext* answers
kVLIErrUnimplemented, anything else returns the type's default.

usage: gen_native.py sigs.txt NativeClientDir

sigs.txt is callsigs' output over 010's sources and the native types alone (no Module1 file, so
that no hand-written overload hides a call's argument type), from the repository root:
    mkdir -p /tmp/nt && cp stubs/RenderServer/NativeClient/NativeTypes.cs /tmp/nt/
    dotnet run --project ../shared/tools/callsigs -- "010_ManagedNvr/src;/tmp/nt;stubs/ManagedDirectX" \
        ~/.nuget/packages/microsoft.netframework.referenceassemblies.net48/1.0.3/build/.NETFramework/v4.8 \
        Module1,NativeMethods > sigs.txt
    python3 stubs/RenderServer/gen/gen_native.py sigs.txt stubs/RenderServer/NativeClient"""
import re, sys, os, glob

sigs_path, outdir = sys.argv[1], sys.argv[2]

# Return types the call sites leave open (var, cond:?, ptr(deref), object creation), read from the code.
OVERRIDES = {
    "Module1.i(nvli.VLIContext*, int)": "nvli.VLIContext*",
    "Module1.f(NativeDeviceId*)": "NativeDeviceId*",
    "Module1.b(nvli.VLIContext*, int)": "NativePatientStudyList*",
    "Module1.b(nvli.VLIContext*, NativePatientStudyList*)": "NativePatientStudyList*",
    "Module1.b(NativePoint2D*)": "double*",
    "Module1.c(NativePoint2D*)": "double*",
    "Module1.a(a6b*, int)": "bool",
    "Module1.c(NativeServerConfiguration*)": "int",
    "Module1.d(NativeServerConfiguration*)": "int",
    "Module1.VolumeImage_Blend(EntryPointer*, EntryPointer*, int)": "EntryPointer*",
    "Module1.VolumeImage_GetSliceCursor(EntryPointer*, int, int, bool, BoundsBuffer*)": "CursorHandle*",
    "Module1.VolumeImage_GetVoxelAt(EntryPointer*, NativeSlicer*, int)": "NativeImage*",
    "Module1.BoundsBuffer_First(BoundsBuffer*)": "double*",
    "Module1.BoundsBuffer_Second(BoundsBuffer*)": "double*",
    "Module1.NvrConstruct(NvrHandle*, nvli.VLIContext*, EntryPointer*)": "NvrHandle*",
    "Module1.ParametersConstruct(ParameterHandle*)": "ParameterHandle*",
    "Module1.ParametersCopy(ParameterHandle*, ParameterHandle*)": "ParameterHandle*",
    "Module1.QueryConstruct(QueryHandle*)": "QueryHandle*",
    "Module1.RecordItemConstruct(RecordItemHandle*)": "RecordItemHandle*",
    "Module1.i(nvli.VLIContext*)": "int",
    "Module1.u(VliContextHandle*)": "bool",
    "Module1.VolumeImage_GetContext(EntryPointer*)": "nvli.VLIContext*",
}
for letter in "bcdefghk":
    OVERRIDES["Module1.%s(NativeAsyncTaskStatus*)" % letter] = "sbyte*"

STRING_SINKS = ("arg0->Module1.e", "arg0->Module1.ToStr", "arg0->Module1.StringFromNullTerminatedCharPtr",
                "arg0->NativeMethods.ToManagedString")

def norm_arg(a):
    a = a.strip().replace("#lit", "")
    a = a.replace("System.Runtime.InteropServices.NativeBuffer", "NativeBuffer")
    return a

SRC = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "..", "..", "010_ManagedNvr", "src")
_files = {}

def enclosing_method(site):
    """Name of the method around a call site 'File.cs:line' (the wrapper a record getter serves)."""
    fname, line = site.rsplit(":", 1)
    if fname not in _files:
        path = None
        for root, _, files in os.walk(SRC):
            if fname in files:
                path = os.path.join(root, fname)
        _files[fname] = open(path).read().split("\n") if path else []
    lines = _files[fname]
    for i in range(int(line) - 1, -1, -1):
        m = re.match(r"\s*(?:public|internal|private|protected)[^=;(]*?\b(\w+)\s*\(", lines[i]) if i < len(lines) else None
        if m:
            return m.group(1)
        m = re.match(r"\s*(?:public|internal|private|protected)[^=;(]*?\b(\w+)\s*$", lines[i]) if i < len(lines) else None
        if m and m.group(1) not in ("get", "set"):
            return m.group(1)
    return None

# Field names where the first caller's name is not the field's (a flag read out of a code).
FIELD_NAMES = {
    "Module1.VolumeImage_GetModality(EntryPointer*)": "GetModality",
}

RECORD_VALUE_TYPES = ("int", "uint", "float", "double", "bool", "short", "ushort", "byte", "sbyte", "long")
NOT_RECORDS = ("nvli.VLIContext*", "void*", "byte*", "sbyte*", "int*", "ushort*", "float*", "double*")

def parse():
    entries = []
    for line in open(sigs_path):
        line = line.rstrip("\n")
        if line.startswith("FIELD") or "=>" not in line or line.startswith("distinct"):
            continue
        left, right = line.split("  =>  ", 1)
        m = re.match(r"^(\w+)\.(\w+)\((.*)\)$", left)
        owner, name, args = m.group(1), m.group(2), m.group(3)
        args = [norm_arg(a) for a in split_args(args)] if args.strip() else []
        hints = [h.strip().split(" @")[0] for h in right.split(" | ")]
        sites = [h.strip().split(" @")[1] for h in right.split(" | ") if " @" in h]
        entries.append((owner, name, args, hints, sites))
    return entries

def split_args(s):
    out, depth, cur = [], 0, ""
    for ch in s:
        if ch == "," and depth == 0:
            out.append(cur); cur = ""
        else:
            depth += ch in "(<[" ; depth -= ch in ")>]"
            cur += ch
    out.append(cur)
    return out

def ret_type(key, owner, name, args, hints):
    if key in OVERRIDES:
        return OVERRIDES[key]
    cands = []
    for h in hints:
        if h in STRING_SINKS:
            cands.append("sbyte*")
        elif h.startswith("cast:"):
            t = h[5:]
            if t.endswith("*"):
                cands.append(t)
            elif t in ("int", "long", "uint", "float", "double", "short", "byte"):
                cands.append(t)
            else:
                cands.append("int")  # enum casts
        elif h.startswith("bin") or h.startswith("cond:"):
            t = h.split(":", 1)[1]
            if t != "?":
                cands.append(t)
        elif h in ("var", "ptr(deref)") or h.startswith("arg0->"):
            continue
        else:
            cands.append(h.replace("System.Runtime.InteropServices.NativeBuffer", "NativeBuffer"))
    # prefer a non-void concrete type over a statement's void
    concrete = [c for c in cands if c != "void"]
    if not cands:
        raise SystemExit("no return type for " + key + " " + str(hints))
    if not concrete:
        return "void"
    ptrs = [c for c in concrete if c.endswith("*")]
    if ptrs and len(set(ptrs)) > 1:
        return "void*"
    return concrete[0]

def declared(outdir):
    keys = set()
    for path in glob.glob(os.path.join(outdir, "*.cs")):
        if path.endswith(".Generated.cs"):
            continue
        owner = None
        for line in open(path):
            m = re.search(r"\b(?:partial|static) class (Module1|NativeMethods)\b", line)
            if m:
                owner = m.group(1)
            m = re.match(r"\s*(?:internal|public) static (?:unsafe )?(?:extern )?[\w.*\[\]]+ (\w+)\((.*)\)\s*(?:\{.*)?$", line)
            if m and owner:
                params = [p.strip() for p in split_args(m.group(2))] if m.group(2).strip() else []
                types = []
                for p in params:
                    p = re.sub(r"^\[[^\]]*\]\s*", "", p)
                    p = re.sub(r"\s*=.*$", "", p)
                    types.append(p.rsplit(" ", 1)[0].strip())
                keys.add("%s.%s(%s)" % (owner, m.group(1), ", ".join(types)))
    return keys

def main():
    entries = parse()
    by_name = {}
    for owner, name, args, hints, sites in entries:
        by_name.setdefault((owner, name, len(args)), []).append(args)
    done = declared(outdir)
    merged = {}
    for owner, name, args, hints, sites in entries:
        if any(a in ("?", "null") or a.startswith("?") for a in args):
            siblings = [s for s in by_name[(owner, name, len(args))] if s is not args
                        and not any(x in ("?", "null") or x.startswith("?") for x in s)]
            if siblings:
                continue
            args = ["sbyte*" if a == "?" else ("void*" if a == "null" else a) for a in args]
        key = "%s.%s(%s)" % (owner, name, ", ".join(args))
        if key in merged:
            merged[key][3].extend(hints)
            merged[key][4].extend(sites)
        else:
            merged[key] = (owner, name, args, list(hints), list(sites))
    out = {"Module1": [], "NativeMethods": []}
    for key in sorted(merged):
        owner, name, args, hints, sites = merged[key]
        if key in done:
            continue
        rt = ret_type(key, owner, name, args, hints)
        params = ", ".join("%s p%d" % (a, i) for i, a in enumerate(args))
        record = args and args[0].endswith("*") and args[0] not in NOT_RECORDS
        wrapper = FIELD_NAMES.get(key) or (enclosing_method(sites[0]) if record and sites else None)
        if wrapper and not re.match(r"(Get|Is|Has|Set|Can)[A-Z]", wrapper) and re.search(r"(Get|Is|Has)[A-Z]", name):
            wrapper = name  # read in a constructor: the function's own name names the field
        if record and wrapper and len(args) == 1 and rt == "sbyte*":
            body = '{ return NativeRecords.Text(p0, "%s"); }' % wrapper
        elif record and wrapper and len(args) == 1 and rt in RECORD_VALUE_TYPES:
            body = '{ return NativeRecords.Value<%s>(p0, "%s"); }' % (rt, wrapper)
        elif record and wrapper and len(args) == 2 and rt == "void" and args[1] in RECORD_VALUE_TYPES:
            body = '{ NativeRecords.Set(p0, "%s", p1); }' % wrapper
        elif rt == "void":
            body = "{ }"
        elif rt.endswith("*") and args and args[0] == rt:
            body = "{ return p0; }"
        elif rt == "int" and args and args[0] == "nvli.VLIContext*":
            body = "{ return NativeClient.Unimplemented; }"
        else:
            body = "{ return default(%s); }" % rt if not rt.endswith("*") else "{ return null; }"
        out[owner].append("    internal static unsafe %s %s(%s) %s" % (rt, name, params, body))
    for owner, lines in out.items():
        head = ["// Stand-in for the native client of the render/database server: the native functions 010 calls",
                "// that NativeClient/*.cs does not implement by hand. Generated by stubs/RenderServer/gen/gen_native.py",
                "// from shared/tools/callsigs output; do not edit by hand.", "",
                "internal static partial class %s" % owner, "{"]
        open(os.path.join(outdir, owner + ".Generated.cs"), "w").write("\n".join(head + lines + ["}", ""]))
        print(owner, len(lines))

main()
