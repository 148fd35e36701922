#!/usr/bin/env python3
"""Stand-in for the USB temperature/humidity data logger (a device, not the program).

Makes a raw pty, links it as /dev/ttyUSB0 and registers it in Mono's HKLM as the USB-serial driver
would (hardware/devicemap/serialcomm: \\Device\\Silabser0 = /dev/ttyUSB0), then answers the serial
protocol of shared/logger-protocol.md from the state set by its options. Its readings are a smooth
curve. Ending it (Ctrl+C, SIGTERM) removes the link and the value: the logger is unplugged.
Run as root (it writes /dev and /etc/mono/registry).
"""
import argparse, datetime, math, os, pty, signal, sys, tty

REG = '/etc/mono/registry/LocalMachine/hardware/devicemap/serialcomm'
a = argparse.ArgumentParser(description=__doc__.splitlines()[0])
a.add_argument('--model', type=int, choices=(40, 42), default=40, help='40 temperature, 42 with humidity')
a.add_argument('--station', type=int, default=1)
a.add_argument('--interval', type=int, default=60, help='recording interval, seconds')
a.add_argument('--high', type=float, default=30.0, help='temperature upper limit, C')
a.add_argument('--low', type=float, default=-10.0, help='temperature lower limit, C')
a.add_argument('--unit', choices='CF', default='C')
a.add_argument('--tcal', type=float, default=0.0, help='temperature calibration')
a.add_argument('--hhigh', type=float, default=80.0, help='humidity upper limit, %%RH')
a.add_argument('--hlow', type=float, default=20.0, help='humidity lower limit, %%RH')
a.add_argument('--hcal', type=float, default=0.0, help='humidity calibration')
a.add_argument('--delay', type=float, default=0.0, help='start delay, hours in halves (0 to 6)')
a.add_argument('--tone', choices=('on', 'off'), default='on')
a.add_argument('--alarm', type=int, choices=(0, 3, 10), default=0)
a.add_argument('--stop-button', choices=('on', 'off'), default='on', help='stop button allowed')
a.add_argument('--user', default='', help='user information (100 bytes)')
a.add_argument('--number', default='', help='device number (10 bytes)')
a.add_argument('--clock-offset', type=int, default=0, help='logger clock minus PC clock, seconds')
a.add_argument('--clock-lost', action='store_true', help='clock unreadable (all zero) until it is set')
a.add_argument('--status', type=int, choices=range(4), default=1,
               help='0 not started, 1 recording, 2 stopped, 3 waiting for a delayed start')
a.add_argument('--readings', type=int, default=250, help='readings held')
a.add_argument('--temp', type=float, default=20.0, help='middle of the temperature curve, C')
a.add_argument('--hum', type=float, default=50.0, help='middle of the humidity curve, %%RH')
a.add_argument('--link', default='/dev/ttyUSB0')
o = a.parse_args()

s16 = lambda v: list((int(round(v * 10)) & 0xFFFF).to_bytes(2, 'big'))
frame = lambda b: bytes(b) + bytes([sum(b) & 255])
clock = lambda: datetime.datetime.now() + datetime.timedelta(seconds=o.clock_offset)
dt = lambda t: [t.year >> 8, t.year & 255, t.month, t.day, t.hour, t.minute, t.second]
pad = lambda s, n: (s.encode() + bytes(n))[:n]
st = dict(station=o.station, interval=o.interval, high=s16(o.high), low=s16(o.low), stop=0x13 if o.stop_button == 'on' else 0x31,
          delay=int(o.delay) << 4 | (5 if o.delay % 1 else 0), tone=0x13 if o.tone == 'on' else 0x31, alarm=o.alarm,
          unit=0x13 if o.unit == 'F' else 0x31, tcal=int(round(o.tcal * 10)) & 255, hhigh=s16(o.hhigh), hlow=s16(o.hlow),
          hcal=int(round(o.hcal * 10)) & 255, user=pad(o.user, 100), number=pad(o.number, 10), status=o.status)
start = clock().replace(microsecond=0) - datetime.timedelta(seconds=o.readings * o.interval)
data = b''.join(bytes(s16(o.temp + 5 * math.sin(i / 16)) + (s16(o.hum + 10 * math.cos(i / 24)) if o.model == 42 else []))
                for i in range(o.readings))
size = 4 if o.model == 42 else 2


def info():
    i = st['interval']
    p = [0x55, st['station'], 0, o.model, 0, i // 3600, i // 60 % 60, i % 60] + st['high'] + st['low'] + dt(clock())
    p += [st['status']] + dt(start) + [st['stop'], 0] + list(o.readings.to_bytes(2, 'big')) + ([0] * 7 if o.clock_lost else dt(clock()))
    p += list(st['user'] + st['number']) + [st['delay'], st['tone'], st['alarm'], st['unit'], st['tcal']]
    return frame(p + st['hhigh'] + st['hlow'] + [0, st['hcal']])


def answer(f):
    if f[0] == 0xCC:
        return frame([0x55, 0xA5]) if f[2] == 0x0A else info() if f[2] == 0x06 else None
    if f[1] != st['station']:
        return None
    c = f[2]
    if c == 0x01:
        return frame([0x55] + list(o.readings.to_bytes(2, 'big')) + dt(start))
    if c == 0x02:
        return frame([0x55] + list(data[f[3] * 100 * size:(f[3] + 1) * 100 * size]))
    if c == 0x05:
        st.update(interval=f[4] * 3600 + f[5] * 60 + f[6], high=list(f[7:9]), low=list(f[9:11]), station=f[11], stop=f[12],
                  delay=f[13], tone=f[14], alarm=f[15], unit=f[16], tcal=f[17])
        if o.model == 42:
            st.update(hhigh=list(f[18:20]), hlow=list(f[20:22]), hcal=f[23])
        return frame([0x55, 0xA0])
    if c == 0x07:
        o.clock_lost = False
        o.clock_offset = round((datetime.datetime(f[4] * 256 + f[5], *f[6:11]) - datetime.datetime.now()).total_seconds())
        return frame([0x55, 0xA3])
    if c == 0x08:
        st['status'] = 2
        return frame([0x55, 0xAA])
    if c == 0x09:
        st['user'] = f[4:104]
        return frame([0x55, 0xAB])
    if c == 0x0B:
        st['number'] = f[4:14]
        return frame([0x55, 0xA7])


def unplug(*_):
    for f in (o.link, REG + '/values.xml'):
        if os.path.lexists(f):
            os.remove(f)
    sys.exit(0)


m, s = pty.openpty()
tty.setraw(s)
if os.path.lexists(o.link):
    os.remove(o.link)
os.symlink(os.ttyname(s), o.link)
os.makedirs(REG, exist_ok=True)
with open(REG + '/values.xml', 'w') as x:
    x.write('<values>\n<value name="\\Device\\Silabser0"\ntype="string">%s</value>\n</values>\n' % o.link)
signal.signal(signal.SIGTERM, unplug)
signal.signal(signal.SIGINT, unplug)
print('logger on', o.link, '->', os.ttyname(s), flush=True)
LEN = {0x05: 25, 0x07: 12, 0x09: 105, 0x0B: 15}
buf = b''
while True:
    buf += os.read(m, 4096)
    while len(buf) >= 3:
        if buf[0] not in (0xCC, 0x33):
            buf = buf[1:]
            continue
        n = LEN.get(buf[2], 5) if buf[0] == 0x33 else 5
        if len(buf) < n:
            break
        f = buf[:n]
        if sum(f[:-1]) & 255 != f[-1]:
            buf = buf[1:]
            continue
        buf = buf[n:]
        r = answer(f)
        print('got', f[:4].hex(' '), '->', r[:2].hex(' ') if r else 'nothing', flush=True)
        if r:
            os.write(m, r)
