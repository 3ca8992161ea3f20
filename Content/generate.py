#!/usr/bin/env python3
"""Writes Meteor's placeholder content into this folder: one-colour PNGs for every texture,
Song .xnb files over one silent .ogg (needs sox with Vorbis), the ending videos' .xnb files read by
the Video stand-in, and the XACT sound files (MeteorSounds.xgs, Sound Bank.xsb, Sound Waves.xwb)
whose cues are short plain tones. The fonts are built apart, with dotnet mgcb (Fonts/Fonts.mgcb)."""
import math, os, struct, subprocess, zlib

HERE = os.path.dirname(os.path.abspath(__file__))

def out(name):
    path = os.path.join(HERE, name)
    os.makedirs(os.path.dirname(path), exist_ok=True)
    return path

def png(name, w, h, rgba):
    raw = b''.join(b'\0' + bytes(rgba) * w for _ in range(h))
    chunk = lambda t, d: struct.pack('>I', len(d)) + t + d + struct.pack('>I', zlib.crc32(t + d))
    data = b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', w, h, 8, 6, 0, 0, 0)) \
        + chunk(b'IDAT', zlib.compress(raw, 9)) + chunk(b'IEND', b'')
    open(out(name + '.png'), 'wb').write(data)

# name: (frame width, height, colour, frames); animation sheets are frames x frame width wide.
GREY, BROWN, RED, YELLOW, BLUE = (128, 128, 128, 255), (120, 80, 40, 255), (200, 30, 30, 255), (240, 210, 40, 255), (40, 60, 160, 255)
TEXTURES = {
    'Background/White': (4, 4, (255, 255, 255, 255), 1),
    'Logo/LogoTeamAnimation': (400, 200, (200, 200, 220, 255), 1),
    'Logo/Logo0': (300, 150, BROWN, 1), 'Logo/Logo1': (300, 150, BROWN, 1), 'Logo/Logo2': (300, 150, BROWN, 1),
    'Logo/Logo0Animation': (300, 150, BROWN, 7), 'Logo/Logo1Animation': (300, 150, BROWN, 7),
    'Logo/Logo2Animation': (300, 150, BROWN, 6),
    'Main Menu/MainTitle': (1000, 220, (230, 120, 40, 255), 1),
    'UI/Back Button': (80, 80, RED, 1), 'UI/Start Button': (80, 80, (40, 160, 40, 255), 1),
    'UI/Controls Button': (60, 60, GREY, 1), 'UI/Boost Button': (60, 60, (40, 160, 40, 255), 1),
    'Main Menu/AvoidText': (200, 50, RED, 1), 'Main Menu/CollectText': (200, 50, (40, 160, 40, 255), 1),
    'Main Menu/CollectAvoidArrow': (60, 60, (255, 255, 255, 255), 1),
    'Main Menu/pressstart': (400, 60, (255, 255, 255, 255), 1),
    'UI/MenuItems/CreditsBack': (1000, 620, (220, 210, 190, 255), 1),
    'Main Menu/Collectible Menus/(': (16, 40, YELLOW, 1), 'Main Menu/Collectible Menus/)': (16, 40, YELLOW, 1),
    'Special Effects/Brown': (16, 16, BROWN, 1), 'Special Effects/Yellow': (16, 16, YELLOW, 1),
    'Special Effects/Red': (16, 16, RED, 1), 'Special Effects/Invincibility': (16, 16, (80, 240, 80, 255), 1),
    'Special Effects/Shiny': (16, 16, (255, 255, 255, 255), 1),
    'Special Effects/CoolingParticle': (16, 16, (255, 140, 0, 255), 5),
    'Background/FarBack': (256, 256, (10, 10, 30, 255), 1), 'Background/Back': (256, 256, (255, 255, 255, 16), 1),
    'Background/Earth': (800, 400, BLUE, 1), 'Background/Faceopen': (800, 400, (230, 170, 150, 255), 1),
    'Background/CloseAtmosphere': (1280, 720, (120, 180, 255, 255), 1),
    'Background/FarAtmosphere': (1280, 720, (120, 180, 255, 255), 1),
    'AsteroidAnimations/AsteroidSpritesheet': (450, 450, BROWN, 1),
    'AsteroidAnimations/PizzaSpritesheet': (450, 450, (240, 170, 60, 255), 1),
    'AsteroidAnimations/MegaMeteor': (450, 450, (255, 255, 255, 255), 1),
    'Objects/Asteroid': (64, 64, GREY, 1), 'Objects/AsteroidDebrisWeird': (64, 64, (150, 110, 160, 255), 1),
    'Objects/BlackHoleRevised': (100, 100, (90, 0, 120, 255), 1), 'UI/MissileAlert': (48, 48, RED, 1),
    'Objects/UFO1': (150, 100, (160, 200, 200, 255), 1), 'Objects/Satellite1': (150, 100, (200, 200, 200, 255), 1),
    'Objects/MissileSpriteSheetv2': (40, 120, RED, 4), 'Objects/SmallMissileSpriteSheet': (24, 64, RED, 3),
    'Objects/minesheet': (64, 64, (180, 40, 40, 255), 3), 'Objects/newfosheet': (150, 100, (160, 200, 200, 255), 2),
    'Objects/sateliteshett': (150, 100, (200, 200, 200, 255), 3),
    'Special Effects/Explosion': (128, 128, (255, 160, 0, 255), 4), 'Special Effects/Poof': (64, 64, GREY, 5),
    'UI/gameovertext': (500, 100, RED, 1), 'UI/paused': (300, 80, (255, 255, 255, 255), 1),
    'UI/ScoreUI/score': (120, 40, (255, 255, 255, 255), 1), 'UI/ScoreUI/size': (120, 40, (255, 255, 255, 255), 1),
    'UI/1SingleCasualty': (600, 100, YELLOW, 1), 'UI/2CityDestroyed': (600, 100, YELLOW, 1),
    'UI/3ContinentAnnihilated': (600, 100, YELLOW, 1), 'UI/4PlanetaryObliteration': (600, 100, YELLOW, 1),
    'UI/EndingNumbers/BillionText': (200, 60, (255, 255, 255, 255), 1),
    'UI/EndingNumbers/MillionText': (200, 60, (255, 255, 255, 255), 1),
    'UI/EndingNumbers/Total Casualties': (300, 60, (255, 255, 255, 255), 1),
}
for i, menu in enumerate(['play', 'modes', 'difficulties', 'MainMenu', 'easy', 'normal', 'masster', 'infinite',
                          'motherlode', 'rebound', 'suddendeath', 'gourmet']):
    TEXTURES['Main Menu/Collectible Menus/' + menu] = (120, 40, (255 - 15 * i, 80 + 14 * i, 40 + 17 * i, 255), 1)
for i in range(10):
    TEXTURES['UI/ScoreUI/%d' % i] = (32, 48, (255, 255, 255, 255), 1)
    TEXTURES['UI/EndingNumbers/Number Of Deaths%d' % i] = (40, 60, (255, 255, 255, 255), 1)
for i in range(1, 4):
    TEXTURES['Objects/debris%d' % i] = (80, 80, GREY, 1)
for i in range(1, 12):
    TEXTURES['Objects/SmallDebris%d' % i] = (24, 24, GREY, 1)
for i, frames in enumerate([1, 2, 2]):
    TEXTURES['AsteroidAnimations/FrontTailSpritesheet%d' % i] = (450, 300, YELLOW, frames)
    TEXTURES['AsteroidAnimations/FlameTailSpritesheet%d' % i] = (450, 600, (255, 100, 0, 255), frames)
for name, colour in [('Anchovy', (120, 140, 150, 255)), ('BellPepper', (40, 160, 40, 255)),
                     ('Mushroom', (220, 210, 190, 255)), ('Pepperoni', RED)]:
    TEXTURES['Objects/Gourmet/' + name] = (64, 64, colour, 1)
    TEXTURES['Objects/Gourmet/' + name + '2'] = (100, 100, colour, 1)
for name in ['Fish', 'Pepperoni', 'Bellpepper', 'Mushroom']:
    TEXTURES['Background/Constellation' + name] = (300, 300, (200, 200, 255, 96), 1)
    TEXTURES['Background/Constellation' + name + 'Stars'] = (300, 300, (255, 255, 255, 48), 1)

def xnb(name, readers, body):
    def s(text):
        b = text.encode()
        n, pre = len(b), b''
        while n >= 0x80:
            pre += bytes([n & 0x7F | 0x80]); n >>= 7
        return pre + bytes([n]) + b
    data = bytes([len(readers)]) + b''.join(s(r) + struct.pack('<i', 0) for r in readers) + b'\0' + body(s)
    open(out(name + '.xnb'), 'wb').write(b'XNBw\x05\x00' + struct.pack('<I', 10 + len(data)) + data)

SONG_MS = 300000
SONGS = ['Music/Endless', 'Music/EndlessLoop', 'Music/Background2', 'Music/GourmetTheme']
VIDEOS = ['EndingManDestruction', 'EndingCityDestruction', 'EndingContinentalDestruction', 'EndingEarthDestruction',
          'EndingGourmetEat', 'EndingGourmetHappy', 'EndingGourmetToilet', 'EndingGourmetGrave']
VIDEO_MS = 5000

# cue name: (category index, seconds, Hz); categories are Global, Default, Music.
CUES = {'MenuClick': (1, 0.08, 880), 'Boost': (1, 0.2, 330), 'Satellite': (1, 0.3, 660), 'Missile': (1, 0.4, 220),
        'Mine': (1, 0.3, 440), 'Team': (1, 0.2, 523), 'TeamBreak': (1, 0.4, 262), 'Collect': (1, 0.1, 784),
        'Hit': (1, 0.3, 110), 'Explosion': (1, 0.8, 70), 'Title': (2, 2.0, 392), 'Credits': (2, 2.0, 349)}
CATEGORIES = ['Global', 'Default', 'Music']
BANK = 'Sound Waves'

def sounds():
    names = sorted(CUES)
    # XGS: header, 10-byte category records, their names; no variables, curves or DSP presets.
    cats = b''.join(struct.pack('<BHHBHBB', 255, 0, 0, 0, 0, 180, 1) for _ in CATEGORIES)
    cat_names = b''.join(c.encode() + b'\0' for c in CATEGORIES)
    head = 77
    xgs = b'XGSF' + struct.pack('<HHHIIB', 45, 42, 0, 0, 0, 1) + struct.pack('<7H', len(CATEGORIES), 0, 0, 0, 0, 0, 0) \
        + struct.pack('<11I', head, 0, 0, 0, 0, 0, head + len(cats), 0, 0, 0, 0) + cats + cat_names
    open(out('Sounds/MeteorSounds.xgs'), 'wb').write(xgs)
    # XWB: 16-bit mono PCM at 22050 Hz, one entry per cue.
    rate, waves = 22050, []
    for n in names:
        _, secs, hz = CUES[n]
        count = int(rate * secs)
        waves.append(b''.join(struct.pack('<h', int(8000 * math.sin(2 * math.pi * hz * i / rate) * min(1, (count - i) / 500)))
                              for i in range(count)))
    fmt = 0 | (1 << 2) | (rate << 5) | (2 << 23)
    bank = struct.pack('<ii', 0, len(names)) + BANK.encode().ljust(64, b'\0') + struct.pack('<iii', 24, 0, 4)
    entries, offset = b'', 0
    for w in waves:
        entries += struct.pack('<6i', 0, fmt, offset, len(w), 0, 0)
        offset += len(w)
    play = b''.join(waves)
    start = 52
    segs = [(start, len(bank)), (start + len(bank), len(entries)), (0, 0), (0, 0),
            (start + len(bank) + len(entries), len(play))]
    xwb = b'WBND' + struct.pack('<ii', 46, 44) + b''.join(struct.pack('<ii', o, l) for o, l in segs) + bank + entries + play
    open(out('Sounds/Sound Waves.xwb'), 'wb').write(xwb)
    # XSB: simple cues, each pointing at a simple sound that plays one wave of the bank.
    cue_names = b''.join(n.encode() + b'\0' for n in names)
    head = 74
    banks_at = head
    names_at = banks_at + 64
    cues_at = names_at + len(cue_names)
    sounds_at = cues_at + 5 * len(names)
    cues = b''.join(struct.pack('<BI', 0, sounds_at + 12 * i) for i in range(len(names)))
    snds = b''.join(struct.pack('<BHBhBHHB', 0, CUES[n][0], 180, 0, 0, 12, i, 0) for i, n in enumerate(names))
    xsb = b'SDBK' + struct.pack('<HHHIIB', 46, 43, 0, 0, 0, 1) \
        + struct.pack('<HHHHBHHH', len(names), 0, 0, 0, 1, len(names), len(cue_names), 0) \
        + struct.pack('<10I', cues_at, 0, names_at, 0, 0, 0, banks_at, 0, 0, 0) \
        + BANK.encode().ljust(64, b'\0') + cue_names + cues + snds
    open(out('Sounds/Sound Bank.xsb'), 'wb').write(xsb)

if __name__ == '__main__':
    for name, (w, h, colour, frames) in TEXTURES.items():
        png(name, w * frames, h, colour)
    subprocess.run(['sox', '-n', '-r', '44100', '-c', '2', '-C', '-1', out('Music/Silence.ogg'),
                    'trim', '0', str(SONG_MS // 1000)], check=True)
    for song in SONGS:
        xnb(song, ['Microsoft.Xna.Framework.Content.SongReader', 'Microsoft.Xna.Framework.Content.Int32Reader'],
            lambda s: b'\x01' + s('Silence.ogg') + b'\x02' + struct.pack('<i', SONG_MS))
    for video in VIDEOS:
        xnb('EndingVideos/' + video, ['Microsoft.Xna.Framework.Content.VideoReader',
            'Microsoft.Xna.Framework.Content.StringReader', 'Microsoft.Xna.Framework.Content.Int32Reader',
            'Microsoft.Xna.Framework.Content.SingleReader'],
            lambda s: b'\x01\x02' + s(video + '.wmv') + b''.join(b'\x03' + struct.pack('<i', v) for v in (VIDEO_MS, 1280, 720))
            + b'\x04' + struct.pack('<f', 30) + b'\x03' + struct.pack('<i', 0))
    sounds()
