/*
 * Tracks how long a value has stayed at or above a threshold. Process is called on every tick and
 * keeps one nullable start time. The first tick at or above the threshold sets the start time, and
 * any tick below clears it. IsConfirmed then checks whether PeriodMs has passed since that start.
 * Each instance tracks one condition.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models;

/// <summary>
/// 乖離幅エグジットの条件成立確認を処理します。
/// </summary>
public class ThresholdConfirmationProcessor
{
    // --- 状態管理変数 ---

    // 確認のタイマーが開始された時刻（条件が成立し始めた時刻）
    private DateTime? confirmationStartTime = null;

    /// <summary>
    /// The model is kept by reference, so later edits to its Enabled, Threshold or PeriodMs take
    /// effect on the next Process or IsConfirmed call.
    /// </summary>
    readonly ThresholdConfirmationModel model;

    /// <summary>
    /// コンストラクタで設定を受け取ります。
    /// </summary>
    public ThresholdConfirmationProcessor(ThresholdConfirmationModel model)
    {
        this.model = model;
    }

    /// <summary>
    /// コンストラクタで設定を受け取ります。
    /// </summary>
    public ThresholdConfirmationProcessor( bool enabled, int periodMs,  double threshold)
    {
        this.model = new ThresholdConfirmationModel() { Enabled = enabled,  PeriodMs= periodMs, Threshold =threshold };
    }

    /// <summary>
    /// 確認状態をリセットします。
    /// 「条件不成立となった場合は、確認秒をリセットして下さい」という要件に対応します。
    /// </summary>
    public void Reset()
    {
        confirmationStartTime = null;
    }

    /// <summary>
    /// 現在の値を基に状態を更新します。
    /// TickごとにCallし、乖離幅（またはインジケータ値）を渡します。
    /// </summary>
    /// <param name="value">判定に使用する金額差または価格差</param>
    public void Process(double value, DateTime currentTime)
    {
        // While disabled, Process leaves confirmationStartTime as it is. A start time set before
        // disabling counts again after re-enabling, until a tick below the threshold resets it.
        if (!model.Enabled) return;

        // 条件: 値 >= 設定値
        bool isConditionMet = (value >= model.Threshold);

        // The comparison uses >=, so a value exactly equal to Threshold keeps or starts the timer.
        if (isConditionMet)
        {
            // 条件が満たされている場合
            if (confirmationStartTime == null)
            {
                // まだタイマーが始まっていなければ、今の時刻を開始時刻とする
                confirmationStartTime = currentTime;
            }
            // 既に始まっていれば何もしない（継続中）
        }
        else
        {
            // 条件が満たされていない場合
            // 要件: NOならリセット
            Reset();
        }
    }

    /// <summary>
    /// エグジット判定を行う際に使ってください。
    /// 条件成立から設定値（ミリ秒）を経過している必要があります。
    /// </summary>
    public bool IsConfirmed(DateTime currentTime)
    {
        // 機能が無効ならば常に確認済みとして扱う
        if (!model.Enabled) return true;

        // タイマーが始まっていない（条件未成立）
        if (confirmationStartTime == null) return false;

        // 開始時刻より前の時刻は未確認として扱う
        if (currentTime < confirmationStartTime.Value) return false;

        // Example: with PeriodMs 300 and a start at 12.000 s, a call at 12.250 s gives 250 and
        // returns false, and a call at 12.300 s gives 300 and returns true.
        var elapsedMs = (currentTime - confirmationStartTime.Value).TotalMilliseconds;
        return elapsedMs >= model.PeriodMs;
    }
}
