#!/usr/bin/env python3
"""Assembles the weather effects' pixel shaders (ps_2_0 assembly, *.asm here) into the Direct3D 9
shader byte code that WPF's PixelShader loads (Assets/Resources/*.ps). Run it after changing a
shader: python3 assemble.py. Only the instructions and registers the shaders use are known."""
import os, re, struct, sys

OPCODES = {'mov': 1, 'add': 2, 'mad': 4, 'mul': 5, 'rcp': 6, 'rsq': 7, 'min': 10, 'max': 11,
           'lrp': 18, 'frc': 19, 'abs': 35, 'texld': 66}
TYPES = {'r': 0, 'c': 2, 't': 3, 'oC': 8, 's': 10}
COMPONENTS = {'x': 0, 'y': 1, 'z': 2, 'w': 3, 'r': 0, 'g': 1, 'b': 2, 'a': 3}


def register(text):
    kind, number = re.fullmatch(r'(oC|[rcts])(\d+)', text).groups()
    t = TYPES[kind]
    return 0x80000000 | ((t & 7) << 28) | ((t >> 3) << 11) | int(number)


def destination(text):
    name, _, mask = text.partition('.')
    bits = sum(1 << COMPONENTS[c] for c in mask) if mask else 0xF
    return register(name) | (bits << 16)


def source(text):
    negate = text.startswith('-')
    name, _, swizzle = text.lstrip('-').partition('.')
    swizzle = (swizzle or 'xyzw').ljust(4, swizzle[-1:] or 'w')
    bits = sum(COMPONENTS[c] << (2 * i) for i, c in enumerate(swizzle))
    return register(name) | (bits << 16) | (0x01000000 if negate else 0)


def assemble(text):
    tokens = []
    for line in text.splitlines():
        line = re.split(r';|//', line)[0].strip()
        if not line:
            continue
        op, _, rest = line.partition(' ')
        args = [a.strip() for a in rest.split(',')] if rest else []
        if op == 'ps_2_0':
            tokens.append(0xFFFF0200)
        elif op == 'def':
            tokens += [0x05000051, destination(args[0])] + [struct.unpack('<I', struct.pack('<f', float(a)))[0] for a in args[1:]]
        elif op == 'dcl':
            tokens += [0x0200001F, 0x80000000, destination(args[0])]
        elif op == 'dcl_2d':
            tokens += [0x0200001F, 0x90000000, destination(args[0])]
        else:
            tokens += [OPCODES[op] | (len(args) << 24), destination(args[0])] + [source(a) for a in args[1:]]
    tokens.append(0x0000FFFF)
    return struct.pack('<%dI' % len(tokens), *tokens)


if __name__ == '__main__':
    here = os.path.dirname(os.path.abspath(__file__))
    target = os.path.join(here, '..', '..', '..', 'Assets', 'Resources')
    for name in sorted(os.listdir(here)):
        if name.endswith('.asm'):
            with open(os.path.join(here, name)) as f, open(os.path.join(target, name[:-4] + '.ps'), 'wb') as out:
                out.write(assemble(f.read()))
            print('assembled', name, file=sys.stderr)
