/*
 * Functions the generated pages call: value formatting, writes to the device and the
 * #message dialog (alert, confirm and number input).
 */
$.ajaxSetup({ cache: false });

var chEnable;

/* A number with the given decimal places, and thousands separators if comma is set. */
function formatValue(value, digits, comma) {
    var number = parseFloat(value);
    if (isNaN(number)) {
        return '';
    }
    var text = number.toFixed(digits);
    if (comma) {
        var parts = text.split('.');
        parts[0] = parts[0].replace(/\B(?=(\d{3})+(?!\d))/g, ',');
        text = parts.join('.');
    }
    return text;
}

/* Writes one value to a channel of the device. */
function OutputData(chType, chNo, chValue) {
    return $.post('output', { type: chType, ch: chNo, value: chValue });
}

jQuery(function ($) {
    var $message = $('#message');
    var onOk = null;
    var onCheck = null;

    var show = function (text, number, cancel) {
        $message.find('.text').text(text);
        $message.find('.number').toggle(number);
        $message.find('.cancel').toggle(cancel);
        $message.show();
    };
    var close = function () {
        $message.hide();
    };

    $message.data('alert', function (text) {
        onOk = null;
        onCheck = null;
        show(text, false, false);
    });
    $message.data('confirm', function (text, ok) {
        onOk = ok;
        onCheck = null;
        show(text, false, true);
    });
    $message.data('number', function (text, digits, check, ok) {
        onOk = ok;
        onCheck = check;
        $message.find('[name=number]').val(text).attr('step', digits > 0 ? Math.pow(10, -digits) : 1);
        show('', true, true);
    });

    $message.on('submit', function (e) {
        e.preventDefault();
        if (onCheck) {
            var error = onCheck();
            if (error) {
                $message.find('.text').text(error);
                return;
            }
        }
        var ok = onOk;
        close();
        if (ok) {
            ok();
        }
    });
    $message.find('.cancel, .close').on('click', function (e) {
        e.preventDefault();
        close();
    });
});
