# Stand-in for the push-button device on COM3: a pseudo-terminal linked as ./Com3 that sends each
# number given on the command line as one byte, once the game opens the port, and keeps the port
# until it is stopped.
import os, select, signal, sys, time, tty

signal.signal(signal.SIGTERM, lambda *args: sys.exit())
master, slave = os.openpty()
tty.setraw(slave)
if os.path.lexists("Com3"):
    os.remove("Com3")
os.symlink(os.ttyname(slave), "Com3")
os.close(slave)
try:
    poller = select.poll()
    poller.register(master, select.POLLHUP)
    while poller.poll(0):  # hung up until the game opens the port
        time.sleep(0.05)
    time.sleep(0.2)
    os.write(master, bytes(int(n) for n in sys.argv[1:]))
    while True:
        time.sleep(1)
finally:
    os.remove("Com3")
