#!/bin/bash
# Configures and starts (or stops) real mail servers from Debian's packages on 127.0.0.1 for the
# test domain pgp.test: Postfix takes mail on port 25 and hands it to Dovecot over LMTP (port 24);
# Dovecot serves the same mailboxes over POP3 (port 110). Every address @pgp.test has a mailbox,
# with the password "secreto". Needs root (low ports, /etc/postfix).
set -e
RUN=$(cd "$(dirname "$0")/.." && pwd)/.run/dovecot
MAILDIR=/var/mail/pgpwebmail

if [ "$1" = stop ]; then
    postfix stop > /dev/null 2>&1 || true
    [ -f "$RUN/dovecot.conf" ] && doveadm -c "$RUN/dovecot.conf" stop > /dev/null 2>&1 || true
    exit 0
fi

mkdir -p "$RUN" "$MAILDIR"
chown mail:mail "$MAILDIR"

cat > "$RUN/dovecot.conf" <<CONF
protocols = pop3 lmtp
listen = 127.0.0.1
base_dir = $RUN/run
log_path = $RUN/dovecot.log
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain
first_valid_uid = 8
mail_uid = mail
mail_gid = mail
mail_location = maildir:$MAILDIR/%d/%n
pop3_uidl_format = %08Xu%08Xv
passdb {
  driver = static
  args = password=secreto
}
userdb {
  driver = static
  args = uid=mail gid=mail home=$MAILDIR/%d/%n
}
service lmtp {
  inet_listener lmtp {
    address = 127.0.0.1
    port = 24
  }
}
service pop3-login {
  inet_listener pop3 {
    address = 127.0.0.1
    port = 110
  }
}
CONF

postconf -e "inet_interfaces = 127.0.0.1" "inet_protocols = ipv4" "mydestination = localhost" \
    "mynetworks = 127.0.0.0/8" "virtual_mailbox_domains = pgp.test" \
    "virtual_transport = lmtp:inet:127.0.0.1:24" "smtpd_relay_restrictions = permit_mynetworks, reject_unauth_destination" \
    "maillog_file = /var/log/postfix.log" "compatibility_level = 3.6"
postfix stop > /dev/null 2>&1 || true
doveadm -c "$RUN/dovecot.conf" stop > /dev/null 2>&1 || true
sleep 1
dovecot -c "$RUN/dovecot.conf"
postfix start > /dev/null 2>&1
for i in 1 2 3 4 5 6 7 8 9 10; do
    (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null && (exec 3<>/dev/tcp/127.0.0.1/110) 2>/dev/null && exit 0
    sleep 1
done
echo "mail servers did not start" >&2
exit 1
