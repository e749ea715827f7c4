CREATE PROCEDURE [dbo].[SelectCheckFuncionalidadeApp]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The user's active check-ins in the company, newest first, the times as dd/mm/yyyy hh:mm.
    SELECT C.Id, C.Ativo, C.IdEmpresa, C.IdCliente, C.IdUsuario, C.LatitudeIn, C.LongitudeIn, C.LatitudeOut, C.LongitudeOut,
           CONVERT(VARCHAR(10), C.CheckIn, 103) + ' ' + CONVERT(VARCHAR(5), C.CheckIn, 108) AS CheckIn,
           CONVERT(VARCHAR(10), C.CheckOut, 103) + ' ' + CONVERT(VARCHAR(5), C.CheckOut, 108) AS CheckOut,
           C.BateriaIn, C.BateriaOut, C.RedeIn, C.RedeOut, C.IdTipoStatusLocalizacaoIn, C.IdTipoStatusLocalizacaoOut, C.VersaoApp, C.GUID
    FROM [dbo].[CheckFuncionalidade] C
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.IdUsuario = @IdUsuario
      AND C.Ativo = 1
    ORDER BY C.CheckIn DESC, C.Id DESC
END
