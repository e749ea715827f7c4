CREATE PROCEDURE [dbo].[SelectExisteLeadDuplicado]
    @Nome NVARCHAR(500),
    @Email NVARCHAR(500),
    @Telefone NVARCHAR(100),
    @IdEmpresa INT
AS
BEGIN
    -- Whether the company already has an active lead with this name, e-mail and phone.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Lead] L
                                  WHERE L.IdEmpresa = @IdEmpresa AND L.Ativo = 1
                                    AND ISNULL(L.Nome, '') = ISNULL(@Nome, '')
                                    AND ISNULL(L.Email, '') = ISNULL(@Email, '')
                                    AND ISNULL(L.Telefone, '') = ISNULL(@Telefone, '')) THEN 1 ELSE 0 END AS BIT)
END
